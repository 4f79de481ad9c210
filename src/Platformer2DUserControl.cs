/*
 * Latches the jump press in Update so it survives until the next physics step. FixedUpdate then
 * passes it to Move with the shield key and horizontal axis, and clears it.
 */
using UnityEngine;

[RequireComponent(typeof (PlatformerCharacter2D))]
public class Platformer2DUserControl : MonoBehaviour
{

	private PlatformerCharacter2D character;
	private bool jump;


	private void Awake()
	{
		character = GetComponent<PlatformerCharacter2D>();
	}


	private void Update()
	{
		if (Input.GetButtonDown("Jump"))
		{
			jump = true;
		}
	}
	
	
	private void FixedUpdate()
	{
		// Read the inputs.
		bool shield = Input.GetKey(KeyCode.LeftControl);
		float h = Input.GetAxis("Horizontal");
		// Pass all parameters to the character control script.
		character.Move(h,shield, jump);
		jump = false;
	}
}
