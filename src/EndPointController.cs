/*
 * Runs the swinging character's body. Each new landing on a platform costs a life and changes the
 * sprite. Deaths, star loss and finishing the level are handed to GameManager. While the body
 * rests on a platform a 1.5-second timer runs, and Update ends the attempt when it runs out.
 * Leaving the platform resets the timer and re-arms the landing check. While GameManager.isWin is
 * true the timer is frozen. GameManager calls SetAffterDie and SetIsKinermatic between attempts to
 * restore the four lives and hold the body in place.
 */
using UnityEngine;

public class EndPointController : Singleton<EndPointController>
{
	/// <summary>
	/// Drops by one for each new platform contact, and SetAffterDie puts it back to 4.
	/// </summary>
	private int countCollision = 4;//huy khi countCollision=0
	/// <summary>
	/// Stops one platform contact from being counted more than once. It is cleared when contact
	/// starts and set again by OnCollisionExit2D.
	/// </summary>
	private bool isCollision = true;
	public float speed;
	public Sprite[] pigStateimg;//0->3

	public static EndPointController Instance {
		get{ return mInstance as EndPointController;}
		set{ mInstance = value;}
	}

	/// <summary>
	/// Seconds spent touching a platform while countTimeState is on. It is reset on exit and by
	/// SetAffterDie.
	/// </summary>
	private float countTime;
	private bool countTimeState;

	private Rigidbody2D rigid;
	void Start()
	{
		rigid = GetComponent<Rigidbody2D>();
	}
	public void OnEnable()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = pigStateimg[3];
	}
	void Update()
	{
		// The R key forces a death and respawn at any moment, because it is checked before the
		// isWin early return.
		if (Input.GetKeyDown(KeyCode.R))
		{
			GameManager.Instance.EndDie(this.gameObject);
		}

		if (GameManager.isWin)
		{
			return;
		}
		// Resting on a platform for more than 1.5 seconds counts as a death. The flag is cleared
		// so EndDie fires once per contact.
		if (countTimeState)
		{
			countTime += Time.deltaTime;
			if (countTime > 1.5f)
			{
				GameManager.Instance.EndDie(this.gameObject);
				countTimeState = false;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag.Equals("Platform"))
		{
			if (isCollision)
			{
				isCollision = false;
				QSoundManager.instance.playSE(QSoundManager.DROP_FAIL);
				SwingController.main.SetJoint(false);
				countTimeState = true;
				// The sprite then shown is pigStateimg[lives - 1]. For example, the first landing
				// takes 4 lives to 3 and shows sprite 2, and neither kills nor touches a star.
				countCollision--;//giam mang
				if (countCollision == 0)
				{//het mang
					GameManager.Instance.EndDie(this.gameObject);
				}
				// With 2, 1 or 0 lives left, star slot 2, 1 or 0 is switched to Star[0], so each
				// further landing dims one more slot.
				if (countCollision < 3)
				{//tru sao
					GameManager.Instance.SetStarUI(countCollision, 0);
				}
				//set texture
				gameObject.GetComponent<SpriteRenderer>().sprite = pigStateimg[countCollision - 1];
			}
		}
		else if (collision.gameObject.tag.Equals("Anchor4"))
		{
			SwingController.main.SetJoint(false);
			// GetComponentsInChildren lists the anchor's own Transform first, so index 1 is its
			// first child. That child's local position sets the launch direction.
			Vector3 vt = collision.gameObject.GetComponentsInChildren<Transform>()[1].localPosition - Vector3.zero;
			rigid.velocity = vt * speed;
			rigid.AddForce(vt * Time.deltaTime * speed);
		}

	}
	void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.gameObject.tag.Equals("Platform"))
		{
			countTime = 0;
			countTimeState = false;
			isCollision = true;
		}
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag.Equals("NextLevel"))
		{
			QSoundManager.instance.playSE(QSoundManager.GAMEOVER_SE_PATH);
			rigid.isKinematic = true;
			// Stars awarded are the remaining lives capped at 3. Four or three lives give 3 stars,
			// and two give 2.
			GameManager.Instance.EndGame(countCollision < 3 ? countCollision : 3 );
			this.gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag.Equals("Platform"))
		{
			SwingController.main.SetJoint(false);
			// A trigger touch on a platform turns the body back into a solid, non-kinematic
			// collider, so the collision callbacks above take over.
			SetIsKinermatic(false);
			SetIsTrigger(false);
		}if(col.tag.Equals("Border")){
			GameManager.Instance.EndDie(this.gameObject);
		}
	}
	/// //////////FUNCTION ANOTHER///////////
	public void SetIsTrigger(bool b)
	{
		GetComponent<CircleCollider2D>().isTrigger = b;
	}

	public void SetIsKinermatic(bool b)
	{
		GetComponent<Rigidbody2D>().isKinematic = b;
	}
	public void SetStartPosition(Vector3 vt)
	{
		transform.position = vt;
	}

	/// <summary>
	/// Sets the velocity directly and also adds the same vector as a force for the next physics
	/// step.
	/// </summary>
	public void AddForceAffterPause(Vector3 dir)
	{
		rigid.velocity = dir;
		rigid.AddForce(dir);
		rigid.AddForce(Vector3.zero);
	}

	/// <summary>
	/// Only the timer value and the lives are restored. countTimeState and isCollision keep their
	/// current values.
	/// </summary>
	public void SetAffterDie()
	{
		countTime = 0;
		countCollision = 4;

	}
} 
