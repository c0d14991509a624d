/*
 * Runs the rope swing. Each frame it picks the anchor nearest the body, highlights it and draws a
 * line to it. A mouse press attaches or moves the body according to the anchor's name (Anchor1,
 * Anchor2 or Anchor3), and a release lets go. Button 0 calls the handlers with true and button 1
 * with false, and a button 1 press counts only while button 0 is held, tracked through clickR.
 * Recent body positions are queued, and EndAnchor3 turns them into a launch velocity. Nothing runs
 * while GameManager.isWin is true or before GetAnchor finds anchors in the loaded level.
 */
#region Using
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
#endregion

public class SwingController : MonoBehaviour
{
	#region Khai_bao
	/// <summary>
	/// Set in Awake. Other classes reach the swing through this field.
	/// </summary>
	public static SwingController main;
	public float speed;
	private SpringJoint2D springJoint;
	private Rigidbody2D rigid;
	private LineRenderer line;
	private GameObject currentAnchor;
	private Vector3 direction;
	[HideInInspector]
	public bool isMove;
	private GameObject[] anchors;
	/// <summary>
	/// sang active anchor hien tai
	/// </summary>
	private bool existAnchor;
	/// <summary>
	/// Holds up to three recent body positions, added only when an anchor is rescanned. EndAnchor3
	/// reads them oldest first.
	/// </summary>
	private Queue positionQ;
	public static bool isAnchor3 = true;
	[HideInInspector]
	public bool isAnchor2 = true;
	bool clickR;

	/// <summary>
	/// Cac bien su ly di 2 lan
	/// Anchor2
	/// </summary>
	private Vector3 prevLoc;
	public float dis;
	private Vector2 vtnew;
	/// <summary>
	/// khi qua anchor3
	/// </summary>
	private Vector3 pos1, pos2;

	/// <summary>
	///Scanning current aim
	/// </summary>
	private float scanFrequency = 0.2f;

	#endregion
	void Awake()
	{
		main = this;
		springJoint = GetComponent<SpringJoint2D>();
		line = GetComponent<LineRenderer>();
		rigid = GetComponent<Rigidbody2D>();
		// Draws the rope line on the Line sorting layer at order 2.
		line.GetComponent<Renderer>().sortingLayerName = "Line";
		line.GetComponent<Renderer>().sortingOrder = 2;
		positionQ = new Queue();
		line.enabled = false;

	}
	void Update()
	{
		if (GameManager.isWin)
		{
			return;
		}
		if (!existAnchor)
		{
			return;
		}
		#region Check input Touch
		// A button 1 press is handled only while clickR is set, which lasts from a button 0 press
		// until its release.
		if (Input.GetMouseButtonDown(1) && clickR)
		{
			OnMouseDownClick(false);
		}
		if (Input.GetMouseButtonUp(1))
		{
			OnMouseUpClick(false);
		}
		if (Input.GetMouseButtonDown(0))
		{
			clickR = true;
			OnMouseDownClick(true);
		}
		if (Input.GetMouseButtonUp(0))
		{
			clickR = false;
			OnMouseUpClick(true);
		}

		#endregion
		/// doan duoi luon update vi no la 1 functionAround
		/// tim anchor gan nhat
        CheckDirection();
        // The anchor is re-chosen only while the rope line is hidden, so an attached rope keeps
        // its anchor. The line is then redrawn from the body to that anchor.
        scanCurrentAnchor();
        line.SetPosition(0, transform.position); // vi tri bat dau
        line.SetPosition(1, currentAnchor.transform.position);// vi tri ket thuc
        /// //////////Khi cham vao Anchor1 thi di chuyen toi anchor2////////
        if (isMove)
        {
            // isMove is set by pressing button 0 on Anchor2, and it pulls the body toward vtnew
            // each frame.
            MoveNear(direction);
        }
	}

	/// <summary>
	/// Update the current anchor.
	/// </summary>
	void scanCurrentAnchor()
	{
		if (line.enabled && currentAnchor)
		{
			return;
		}
		currentAnchor = getCurrentAnchor();
		// The anchor's first child serves as a marker. getCurrentAnchor switches the marker off on
		// every anchor first, so only the nearest one shows it.
		currentAnchor.transform.GetChild(0).gameObject.SetActive(true);
		positionQ.Enqueue(transform.position);
		// Trimmed to three entries, so after positions p1 to p4 the queue holds p2, p3 and p4.
		if (positionQ.Count > 3)
		{
			positionQ.Dequeue(); 
		}
	}
	/// <summary>
	/// Get the anchor.
	/// </summary>
	public void GetAnchor(int idlevel)
	{
		// Anchor objects are taken from the level that is loaded; a level with no anchors turns
		// existAnchor off.
		anchors = GameManager.levelList[idlevel].GetComponent<LevelController>().Anchor;
		if (anchors.Length > 0)
		{
			existAnchor = true;
		}
		else
		{
			existAnchor = false;
		}
	}
	/// <summary>
	/// Gets the current anchor.
	/// </summary>
	public GameObject getCurrentAnchor()
	{
		// Scans linearly, keeping the anchor with the smallest 2D distance. On a tie the earlier
		// anchor wins, and an empty array gives null.
		float nearestAnchorDistance = Mathf.Infinity;
		GameObject nearestAnchor = null;
		float tempAnchorDistance;
		foreach (GameObject item in anchors)
		{
			item.transform.GetChild(0).gameObject.SetActive(false);
			tempAnchorDistance = Vector2.Distance(item.transform.position, transform.position);
			if (tempAnchorDistance < nearestAnchorDistance)
			{
				nearestAnchor = item;
				nearestAnchorDistance = tempAnchorDistance;
			}
		}
		return nearestAnchor;
	}
	#region RopeSwingController

	/// <summary>
	/// Sets the joint.
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void SetJoint(bool b)
	{
		springJoint.enabled = b;
		line.enabled = b;
	}
	/// <summary>
	/// Checks the direction.
	/// thay doi hinhf anh quai vat tuy theo huong di chuyen
	/// </summary>
	void CheckDirection()
	{
		// Compares x with the previous frame. Moving right gives (15, 0), and anything else,
		// including standing still, gives (-15, 0).
		if ((transform.position - prevLoc).x / Time.deltaTime > 0)
		{
			direction = Vector2.right * 15;
		}
		else
		{
			direction = Vector2.left * 15;
		}
		prevLoc = transform.position;
	}
	#endregion
	#region CheckInput
	public void OnMouseDownClick(bool isRight)
	{
		// Every press reconnects the joint to the current anchor's body at its origin, even in
		// branches that leave the joint disabled.
		springJoint.connectedBody = currentAnchor.GetComponent<Rigidbody2D>();
		springJoint.connectedAnchor = Vector2.zero;
		if (currentAnchor.name.Equals("Anchor1"))
		{
			if (!isRight)
			{
				// Add Force
				rigid.velocity = direction;
				rigid.AddForce(direction * Time.deltaTime);
			}
			else
			{
				SetJoint(true);
				isMove = false;
			}
		}
		else if (currentAnchor.name.Equals("Anchor2"))
		{
			if (isRight)
			{
				SetJoint(true);
				rigid.isKinematic = true;
				isMove = true;
				vtnew = currentAnchor.transform.position;
			}
			else
			{
				// A button 1 press on Anchor2 targets a point on the line from the anchor through
				// the body, beyond the body, as worked out by PTDT.
				vtnew = PTDT(currentAnchor.transform.position, transform.position);
			}
			EndPointController.Instance.SetIsTrigger(true);
		}
		else if (currentAnchor.name.Equals("Anchor3"))
		{
			if (isRight)
			{
				isMove = false;
				SetJoint(true);
				rigid.isKinematic = true;
			}
			else
			{
				// A button 1 press on Anchor3 mirrors the body across the anchor's vertical line
				// and keeps its y.
				transform.position = SymmetryDir(transform.position, currentAnchor);
			}
		}
	}
	public void OnMouseUpClick(bool isRight)
	{
		QSoundManager.instance.stopSE();
		if (currentAnchor.name.Equals("Anchor1"))
		{
			if (isRight)
			{
				SetJoint(false);
			}
		}
		else if (currentAnchor.name.Equals("Anchor2"))
		{
			if (isRight)
			{
				rigid.isKinematic = false;
				SetJoint(false);
				isMove = false;
			}
			else
			{
				vtnew = currentAnchor.transform.position;
			}
			EndPointController.Instance.SetIsTrigger(false);
		}
		else if (currentAnchor.name.Equals("Anchor3"))
		{
			if (isRight)
			{
				rigid.isKinematic = false;
				SetJoint(false);
				// Releasing button 0 on Anchor3 frees the body and launches it from the queued
				// positions.
				EndAnchor3();
			}
		}
	}

	#endregion
	public void MoveNear(Vector2 vt)
	{
		dis = springJoint.distance;
		// While the joint distance is above 0.1 the body moves toward vtnew at 3 units per second.
		// Otherwise the target becomes one unit right of the anchor.
		if (dis > 0.1f)
		{
			transform.position = Vector2.MoveTowards(transform.position, vtnew, Time.deltaTime * 3);
		}
		else
		{
			vtnew = currentAnchor.transform.position + Vector3.right;
			transform.position = Vector2.MoveTowards(transform.position, vtnew, Time.deltaTime * 3);
		}
	}

	public void EndAnchor3()
	{
		try
		{
			// Takes the oldest and the third queued positions, each scaled by 10. With fewer
			// entries the exception is swallowed, and whichever of pos1 and pos2 was not reached
			// keeps its earlier value.
			pos1 = (Vector3)positionQ.Dequeue() * 10;
			positionQ.Dequeue();
			pos2 = (Vector3)positionQ.Dequeue() * 10;
		}
		catch
		{
		}
		// The launch direction runs from pos1 to pos2, either directly or after mirroring both
		// points across the anchor, which flips x. For example, pos1 (10, 0), pos2 (30, 5) and an
		// anchor at x 0 give (20, 5) directly or (-20, 5) mirrored, each then scaled by speed.
		if (isAnchor3)
		{
            direction = pos2 - pos1;
			rigid.velocity = direction * speed;
			rigid.AddForce(direction * Time.deltaTime * speed, ForceMode2D.Force);
		}
		else
		{
			Vector3 vt1 = SymmetryDir(pos2, currentAnchor);
			Vector3 vt2 = SymmetryDir(pos1, currentAnchor);
			Vector3 vt3 = vt1 - vt2;
			rigid.velocity = vt3 * speed;
			rigid.AddForce(vt3 * Time.deltaTime * speed, ForceMode2D.Force);
		}
	}
	/// <summary>
	/// Both branches return 2 * g.x - vt.x. For example, vt.x 1 and g.x 4 give 7. The returned z is
	/// 0.
	/// </summary>
	public Vector3 SymmetryDir(Vector3 vt, GameObject g)
	{
		if (g.transform.position.x > vt.x)
		{
			return new Vector3(vt.x + 2 * Mathf.Abs(vt.x - g.transform.position.x), vt.y);
		}
		else
		{
			return new Vector3(vt.x - 2 * Mathf.Abs(vt.x - g.transform.position.x), vt.y);
		}
	}
	/// <summary>
	/// When both x values are nonzero it extends the line from A through B to 20 units past B.x.
	/// For example, A (2, 2) and B (4, 3) give ex 24 and y 2 + 22 * 1 / 2 = 13. If both x values
	/// are 0 it steps 10 along y, and if both y values are 0 it steps 10 along x. Any other mix
	/// returns (0, 0).
	/// </summary>
	public Vector2 PTDT(Vector2 A, Vector2 B)
	{
		float ex = 20;
		if (A.x != 0 && B.x != 0)
		{
			if (A.x > B.x)
			{
				ex = B.x - ex;
			}
			else
			{
				ex = B.x + ex;
			}
			return new Vector2(ex, A.y + (ex - A.x) * (B.y - A.y) / (B.x - A.x));
		}
		else if (A.x == 0 && B.x == 0)
		{
			if (A.y > B.y)
			{
				return new Vector2(0, B.y - 10);
			}
			else
			{
				return new Vector2(0, B.y + 10);
			}
		}
		else if (A.y == 0 && B.y == 0)
		{
			if (A.x > B.x)
			{
				return new Vector2(B.x - 10, 0);
			}
			else
			{
				return new Vector2(B.x + 10, 0);
			}
		}
		else
		{
			return new Vector2();
		}
	}
	public void HideLineRanderer()
	{
		line.enabled = false;
	}
}
