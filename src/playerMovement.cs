/*
 * Controls the player. Update only sets animator flags from the arrow keys, while FixedUpdate does
 * the moving through yuru. Walking is free when nothing is held. While a box is held, with tuttu
 * and kutu_konum written by kutumoevment, only the axis facing the box is allowed, and push or
 * pull flags replace walk flags. Touching a "box"-tagged trigger makes the next fixed step move
 * backwards at four times speed. After each fixed step the position is copied into pos_x/pos_y,
 * which the box carry and the camera read.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour {
	/// <summary>
	/// Refreshed only at the end of FixedUpdate, so readers in Update see the last fixed step's
	/// position.
	/// </summary>
	public double pos_x;
	public double pos_y;
	public double merkez;
	/// <summary>
	/// Set by the trigger and cleared after one fixed step has used it.
	/// </summary>
	public bool carpisma;
	public bool tuttu;
	private Animator animator;
	/// <summary>
	/// Side of the player the held box is on: "solda", "sagda", "yukarida" or "asagida".
	/// kutumoevment empties it on release.
	/// </summary>
	public string kutu_konum =string.Empty;
	public string kutu_adi =string.Empty;
	private bool t_asagi;


	/// <summary>
	/// width and height are written every frame by anim_ozellikleri and read by kutumoevment when
	/// snapping.
	/// </summary>
	public float width;
	public float height;
	// Use this for initialization
	Vector3 velocity = new Vector3();
    void Start ()
	{
		pos_x=transform.position.x;
		pos_y=transform.position.y;
        // Units per second on each axis. In a fixed step, Time.deltaTime gives the fixed timestep,
        // so 5 × 0.02 = 0.1 units per step.
        velocity.x = 5f;
        velocity.y = 5f;
		animator = GetComponentInChildren<Animator>();
	}

    void OnTriggerEnter2D(Collider2D collider)
	{
		// Only flags the contact; the push-back happens in FixedUpdate.
		if(collider.tag=="box")
		{
			carpisma=true;
		}
	}


/// <summary>
/// The release, press and hold blocks are each if/else-if chains, so each block handles at most one
/// arrow per frame, in its own key order.
/// </summary>
void Update()
	{
// Tuşlar bırakldığında
		if( Input.GetKeyUp(KeyCode.RightArrow))
		{
			if(tuttu==false)
			{
				animator.SetBool("Yuru_sag", false);
			}
			else
			{
				// The released key picks whether the box was being pulled or pushed. With the box
				// on the left ("solda"), releasing Right clears Cek_sagdan, because moving right
				// drew the box along.
				if(kutu_konum=="solda")
				{
					animator.SetBool("Cek_sagdan", false);
				}
				else if(kutu_konum=="sagda")
				{
					animator.SetBool("It_soldan", false);
				}
			}
		}
		else if( Input.GetKeyUp(KeyCode.LeftArrow))
		{
			if(tuttu==false)
			{
				animator.SetBool("Yuru_sol", false);
			}
			else
			{
				if(kutu_konum=="solda")
				{
					animator.SetBool("It_sagdan", false);
				}
				else if(kutu_konum=="sagda")
				{
					animator.SetBool("Cek_soldan", false);
				}
			}
		}
		else if( Input.GetKeyUp(KeyCode.UpArrow))
		{
			if(tuttu==false)
			{
				animator.SetBool("Yuru_yukari", false);
			}
			else
			{
				if(kutu_konum=="asagida")
				{
					animator.SetBool("Cek_yukardan", false);
				}
				else if(kutu_konum=="yukarida")
				{
					animator.SetBool("It_asadan", false);
				}
			}
		}
		else if( Input.GetKeyUp(KeyCode.DownArrow))
		{
			if(tuttu==false)
			{
				animator.SetBool("Yuru_asagi", false);
			}
			else
			{
				
				if(kutu_konum=="asagida")
				{
					animator.SetBool("It_yukardan", false);
				}
				else if(kutu_konum=="yukarida")
				{
					animator.SetBool("Cek_asadan", false);
				}
			}
		}
		// 	Tuşa basılınca başlangıç hareketleri
        if (Input.GetKeyDown( KeyCode.UpArrow ))
		{
			// While holding, Up is ignored unless the box is above or below the player.
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Dur_yukari", true);
					animator.SetBool("Dur_asagi", false);
					animator.SetBool("Dur_sol", false);
					animator.SetBool("Dur_sag", false);
				}
				else
				{
					if(kutu_konum=="asagida")
					{
						// With the box below, Up moves away from it, so the pull flag is set.
						animator.SetBool("Dur_yukari", true);
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Cek_yukardan", true);
					}
					else if(kutu_konum=="yukarida")
					{
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_asagi", true);
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("It_asadan", true);
					}
				}
			}
		}
    	else if( Input.GetKeyDown( KeyCode.DownArrow))
		{
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Dur_asagi", true);
					animator.SetBool("Dur_yukari", false);
					animator.SetBool("Dur_sol", false);
					animator.SetBool("Dur_sag", false);
				}
				else
				{
					if(kutu_konum=="asagida")
					{
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_yukari", true);
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("It_yukardan", true);
					}
					else if(kutu_konum=="yukarida")
					{
						animator.SetBool("Dur_asagi", true);
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Cek_asadan", true);
					}
				}
			}
		}
   		else if( Input.GetKeyDown( KeyCode.LeftArrow))
		{
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Dur_sol", true);
					animator.SetBool("Dur_yukari", false);
					animator.SetBool("Dur_asagi", false);
					animator.SetBool("Dur_sag", false);
				}
				else
				{
					if(kutu_konum=="solda")
					{
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Dur_sag", true);
						animator.SetBool("It_sagdan", true);
					}
					else if(kutu_konum=="sagda")
					{
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Dur_sol", true);
						animator.SetBool("Cek_soldan", true);
					}
				}
			}
		}
		else if( Input.GetKeyDown( KeyCode.RightArrow))
		{
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Dur_sag", true);
					animator.SetBool("Dur_yukari", false);
					animator.SetBool("Dur_asagi", false);
					animator.SetBool("Dur_sol", false);
				}
				else
				{
					// In this branch only facing flags are set. GetKey is also true on the press
					// frame, so the hold block below sets the push or pull flag in that same
					// frame.
					if(kutu_konum=="solda")
					{
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Dur_sag", true);
					}
					else if(kutu_konum=="sagda")
					{
						animator.SetBool("Dur_sol", false);
						animator.SetBool("Dur_yukari", false);
						animator.SetBool("Dur_asagi", false);
						animator.SetBool("Dur_sag", false);
						animator.SetBool("Dur_sol", true);
					}
				}
			}
		}
    	
// basıldığında yürüme 
    	if( Input.GetKey( KeyCode.RightArrow ) )
		{
			// These hold flags stay set until the matching key-up branch clears them.
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Yuru_sag", true);
				}
				else
				{
					if(kutu_konum=="solda")
					{
						animator.SetBool("Cek_sagdan", true);
					}
					else if(kutu_konum=="sagda")
					{
						animator.SetBool("It_soldan", true);
					}
				}
			}
		}
		else if( Input.GetKey( KeyCode.LeftArrow))
		{
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Yuru_sol", true);
				}
				else
				{
					if(kutu_konum=="solda")
					{
						animator.SetBool("It_sagdan", true);
					}
					else if(kutu_konum=="sagda")
					{
						animator.SetBool("Cek_soldan", true);
					}
				}
			}
		}
		else if( Input.GetKey( KeyCode.UpArrow))
		{
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Yuru_yukari", true);
				}
				else
				{
					if(kutu_konum=="asagida")
					{
						animator.SetBool("Cek_yukardan", true);
					}
					else if(kutu_konum=="yukarida")
					{
						animator.SetBool("It_asadan", true);
					}
				}
			}
		}
		else if( Input.GetKey( KeyCode.DownArrow))
		{
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				if(tuttu==false)
				{
					animator.SetBool("Yuru_asagi", true);
				}
				else
				{
					if(kutu_konum=="asagida")
					{
						animator.SetBool("It_yukardan", true);
					}
					else if(kutu_konum=="yukarida")
					{
						animator.SetBool("Cek_asadan", true);
					}
				}
			}
		}
    }
    /// <summary>
    /// Movement order here is Right, Left, Up, Down, the order of the walk flags in Update, so
    /// holding two keys moves the way the flags show.
    /// </summary>
    void yuru()
	{

		// The guard is the same as in Update, so a held box blocks movement on the axis it does
		// not face.
		if( Input.GetKey( KeyCode.RightArrow))
		{
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				Vector3 pos =transform.position;
				pos.x += velocity.x * Time.deltaTime;
				transform.position = pos;
			}
		}
		else if( Input.GetKey( KeyCode.LeftArrow))
		{
			if((tuttu==true && (kutu_konum=="sagda" || kutu_konum=="solda")) || tuttu==false)
			{
				Vector3 pos =transform.position;
				pos.x -= velocity.x * Time.deltaTime;
				transform.position = pos;
			}
		}
		else if ( Input.GetKey( KeyCode.UpArrow ) )
		{
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				Vector3 pos =transform.position;
				pos.y = transform.position.y + velocity.y * Time.deltaTime;
				transform.position = pos;
			}
		}
		else if( Input.GetKey( KeyCode.DownArrow))
		{
			if((tuttu==true && (kutu_konum=="asagida" || kutu_konum=="yukarida")) || tuttu==false)
			{
				Vector3 pos =transform.position;
				pos.y -= velocity.y * Time.deltaTime;
				transform.position = pos;
			}
		}
	}

	// update tamamladıktan sonra carpisma duurmunda aşağıdakiler ile değiştir
	void FixedUpdate ()
	{
		        
		// With velocity 5, this becomes -20, yuru moves one step opposite to the held arrow at
		// four times speed, and -(-20)/4 brings it back to 5. If no arrow is held, the flag is
		// cleared with no move.
		if(carpisma==true)
		{
			carpisma=false;
			velocity=-4*velocity;
			yuru();
			velocity=-velocity/4;
		}
		else
		{
			yuru();
		}
		// belirleme
		pos_x=transform.position.x;
		pos_y=transform.position.y;
	}
}
