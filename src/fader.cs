using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen fade on the Image of its object: start fades it in to opaque, end fades it out from
/// opaque to clear; each flag drops once its fade is done.
/// </summary>
public class fader : MonoBehaviour {

	public bool start;
	public bool end;
	bool fading;

	// Update is called once per frame
	void Update () {
		Color color = GetComponent<Image>().color;
		if (start) {
			color.a += Time.deltaTime;
			if (color.a >= 1) {
				color.a = 1;
				start = false;
			}
		} else if (end) {
			// A new fade out starts from opaque.
			if (!fading) {
				fading = true;
				color.a = 1;
			}
			color.a -= Time.deltaTime;
			if (color.a <= 0) {
				color.a = 0;
				end = false;
				fading = false;
			}
		}
		GetComponent<Image>().color = color;
	}
}
