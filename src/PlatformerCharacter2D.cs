using UnityEngine;

/// <summary>
/// Moves the character's body as Platformer2DUserControl asks each physics step.
/// </summary>
public class PlatformerCharacter2D : MonoBehaviour
{
	private float maxSpeed = 10f;
	private float jumpForce = 400f;

	public void Move(float move, bool shield, bool jump)
	{
		// Behind the shield the character holds still.
		if (shield)
		{
			move = 0;
			jump = false;
		}
		rigidbody2D.velocity = new Vector2(move * maxSpeed, rigidbody2D.velocity.y);
		// Only a character that is neither rising nor falling can jump.
		if (jump && rigidbody2D.velocity.y == 0)
		{
			rigidbody2D.AddForce(new Vector2(0f, jumpForce));
		}
	}
}
