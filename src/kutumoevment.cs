/*
 * Drives a pushable box. Each frame it records its own centre and edges, tests whether the object
 * named "player" is close, and toggles grabbing with the T key. A grab snaps the player beside the
 * box, sets tuttu and kutu_konum on playerMovement, and stores a box-minus-player offset so the
 * box follows the player's pos_x/pos_y. When cift_name names a partner box, a box with indis 2
 * moves toward the partner once the partner is near and both boxes are released. On arrival both
 * boxes are hidden and an optional result box appears where they met. Start must run before
 * Update, which relies on the lookups it makes.
 */
using UnityEngine;

public class kutumoevment : MonoBehaviour
{
    /// <summary>
    /// Only a box whose indis is 2 calls hareket_ettir; any other value keeps this box still in the
    /// pair merge.
    /// </summary>
    public int indis;
    /// <summary>
    /// Looked up by name in Start. Empty skips all pair logic in Start and Update.
    /// </summary>
    public string cift_name=string.Empty;
    private GameObject cift_kutu;
    public float cift_x;
    public float cift_y;
    /// <summary>
    /// Straight-line distance in world units at or below which the partner counts as near.
    /// </summary>
    public float cift_etki_mesafe =10;
    public bool cift_yakin_mi;
    public bool ciftler_serbest_mi;
    /// <summary>
    /// Speed in units per second, applied to each axis on its own.
    /// </summary>
    public float cift_hiz =1f;
    private kutumoevment cift_kutumovment;
    /// <summary>
    /// Looked up only when cift_name is also set. GameObject.Find returns only active objects, so
    /// the result box must be active at Start to be found.
    /// </summary>
    public string sonuc_kutu_name=string.Empty;
    private GameObject sonuc_kutu;
    public double pos_x;
    public double pos_y;

    /// <summary>
    /// Largest per-axis distance between the player and the box centres at which the box reacts.
    /// </summary>
    public double yakinlik = 5;
    private Animator animator;
    /// <summary>
    /// True while the player holds this box. The partner reads it in cift_kontrol.
    /// </summary>
    private bool tutuk;
    /// <summary>
    /// x0/x1 and y0/y1 are the box's left/right and bottom/top edges, taken as the centre plus or
    /// minus half the sprite bounds.
    /// </summary>
    private float x0;
    private float x1;
    private float y0;
    private float y1;
    public float width;
    public float height;
    /// <summary>
    /// Extra gap added between the box and the player when the player is snapped beside it.
    /// </summary>
    public float ekstra_mesafe;
    public bool carpisma;
    /// <summary>
    /// dx and dy hold the box-minus-player offset captured at grab time. The carry keeps this
    /// offset for as long as the box is held.
    /// </summary>
    public double dx;
    public double dy;
    private SpriteRenderer myRenderer;

    /// <summary>
    /// Latches cift_yakin_mi, which is never set back to false here; ciftler_serbest_mi follows
    /// whether both boxes are free now, so the merge waits while either box is held.
    /// </summary>
    void cift_kontrol()
    {
        cift_x=cift_kutu.transform.position.x;
            cift_y=cift_kutu.transform.position.y;
            float dx=Mathf.Abs(cift_x-transform.position.x);
            float dy=Mathf.Abs(cift_y-transform.position.y);
            float cift_distance=Mathf.Sqrt(dx*dx+dy*dy);
            if(cift_distance<=cift_etki_mesafe)
            {
                    cift_yakin_mi=true;
            }

        if(tutuk==false && cift_kutumovment.tutuk==false)
        {
            ciftler_serbest_mi=true;
        }
        else
            ciftler_serbest_mi=false;

    }

    /// <summary>
    /// Steps toward the partner position that cift_kontrol read this frame. If the remaining gap on
    /// an axis is under one step, the box snaps exactly onto that axis. For example, with cift_hiz
    /// 1 and deltaTime 0.02 the step is 0.02: a gap of 0.5 moves 0.02, and a gap of 0.015 snaps.
    /// </summary>
    void hareket_ettir()
    {
        Vector3 position = transform.position;
        float distanceX = cift_x - transform.position.x;
        float distanceY = cift_y - transform.position.y;        
        if (Mathf.Abs(distanceX) < cift_hiz * Time.deltaTime)
        {
            position.x=cift_kutu.transform.position.x;
        }
        else
        {
            position.x += cift_hiz * Mathf.Sign(distanceX) * Time.deltaTime;
        }
        if (Mathf.Abs(distanceY) < cift_hiz * Time.deltaTime)
        {
            position.y=cift_kutu.transform.position.y;
        }
        else
        {
            position.y += cift_hiz * Mathf.Sign(distanceY) * Time.deltaTime;
        }
        // Update the object's position
        transform.position = position;
        // Gözükmez hale getirme
        if(transform.position.x==cift_x && transform.position.y==cift_y)
        {
            gameObject.SetActive(false);
            cift_kutu.SetActive(false);
        }
        // Oyunda sonuc bırakma
        if(transform.position.x==cift_x && transform.position.y==cift_y && sonuc_kutu_name!=string.Empty)
        {
            gameObject.SetActive(false);
            cift_kutu.SetActive(false);
            sonuc_kutu.SetActive(true);
            sonuc_kutu.transform.position=transform.position;

        }
    }
    void Start()
    {
        if(cift_name!=string.Empty)
        {
            if(sonuc_kutu_name!=string.Empty)
            {
                sonuc_kutu =GameObject.Find(sonuc_kutu_name);
            }
            // A missing partner name leaves cift_kutu null, and the lines that follow assume it
            // was found.
            cift_kutu =GameObject.Find(cift_name);
            cift_x=cift_kutu.transform.position.x;
            cift_y=cift_kutu.transform.position.y;
            cift_kutumovment =cift_kutu.GetComponent<kutumoevment>();
        }

        pos_x=transform.position.x;
        pos_y=transform.position.y;
        animator = GetComponentInChildren<Animator>();
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
        width=myRenderer.bounds.size.x;
        height=myRenderer.bounds.size.y;
        // For example, with centre x 3 and width 2, x0 is 2 and x1 is 4.
        x0=transform.position.x-myRenderer.bounds.size.x/2;
        x1=transform.position.x+myRenderer.bounds.size.x/2;
        y0=transform.position.y-myRenderer.bounds.size.y/2;
        y1=transform.position.y+myRenderer.bounds.size.y/2;
        Debug.Log("x0 : "+x0+"   x1: "+x1);
        Debug.Log("y0 : "+y0+"   y1: "+y1);
    }

    // Update is called once per frame
    void Update()
    {
        if(cift_name!=string.Empty)
        {
            // Çift kutu controlleri
            cift_kontrol();
            // cift_yakin_mi stays latched after the first near check, so the move continues for as
            // long as both boxes stay free.
            if(indis==2 && ciftler_serbest_mi && cift_yakin_mi)
            {
                hareket_ettir();
            }
            // Ciftkutu yakin miyse animasyonu iplemeye başla
            if(cift_yakin_mi)
            {
                animator.SetBool("etkilesim",true);
            }
        }
        
        // Kutunun cismi
        pos_x=transform.position.x;
        pos_y=transform.position.y;
        // The edges are recomputed because the box moves while it is carried or merged.
        x0=transform.position.x-myRenderer.bounds.size.x/2;
        x1=transform.position.x+myRenderer.bounds.size.x/2;
        y0=transform.position.y-myRenderer.bounds.size.y/2;
        y1=transform.position.y+myRenderer.bounds.size.y/2;

        //Player game object
        GameObject player =GameObject.Find("player");
        playerMovement player_script =player.GetComponent<playerMovement>();
        double x=player_script.pos_x;
        double y=player_script.pos_y;

        // The values are cast to float for Mathf.Abs, so the distances have float precision.
        double dist_x =Mathf.Abs((float)(pos_x-x));
        double dist_y =Mathf.Abs((float)(pos_y-y));
        // Player kininde mi
        if(dist_x<=yakinlik && dist_y <= yakinlik)
        {
            // && binds tighter than ||, so this passes when the player's x lies within the box's
            // width or its y lies within the box's height. That means the player is level with a
            // side, not at a corner.
            if(player_script.transform.position.x>x0 && player_script.transform.position.x<x1 ||( player_script.transform.position.y>y0 && player_script.transform.position.y<y1))
            {
                animator.SetBool("aktif",true);
                // Kutuyu bırakma
                if(tutuk==true && Input.GetKeyDown(KeyCode.T))
                {
                    tutuk=false;
                    player_script.kutu_konum =string.Empty;
                    player_script.tuttu=false;
                    animator.SetBool("tasi",false);
                }
                // Kutuyu tutma
                else if(Input.GetKeyDown(KeyCode.T))
                {
                    tutuk=true;
                    player_script.tuttu=true;
                    animator.SetBool("tasi",true);
                    // The side is decided from x before y. If the player lies inside both spans,
                    // no branch matches, kutu_konum keeps its previous value and no snap case
                    // applies.
                    if(player_script.transform.position.x<x0)
                    {
                        player_script.kutu_konum="sagda";
                    }
                    else if(player_script.transform.position.x>x1)
                    {
                        player_script.kutu_konum="solda";
                    }
                    else if(player_script.transform.position.y<y0)
                    {
                        player_script.kutu_konum="yukarida";
                    }
                    else if(player_script.transform.position.y>y1)
                    {
                        player_script.kutu_konum="asagida";
                    }
                    // Player'ın konumu değiştirme
                    Vector3 pos=player_script.transform.position;
                    // For example, a box at x 10 with width 2, a player width of 1 and
                    // ekstra_mesafe 0.5 in the "solda" case puts the player at 10+1+0.5+0.5 = 12,
                    // and dx becomes -2.
                    if(player_script.kutu_konum=="solda")
                    {
                        pos.x=transform.position.x+width/2+player_script.width/2 + ekstra_mesafe;
                        pos.y=transform.position.y;
                        player_script.transform.position=pos;
                    }
                    else if(player_script.kutu_konum=="sagda")
                    {
                        
                        pos.x=transform.position.x-(width/2+player_script.width/2+ekstra_mesafe);
                        pos.y=transform.position.y;
                        player_script.transform.position=pos;
                    }
                    else if(player_script.kutu_konum=="asagida")
                    {
                        pos.x=transform.position.x;
                        pos.y=transform.position.y+height/2+player_script.height/2+ekstra_mesafe;
                        player_script.transform.position=pos;
                    }
                    else if(player_script.kutu_konum=="yukarida")
                    {
                        pos.x=transform.position.x;
                        pos.y=transform.position.y-(height/2+player_script.height/2+ekstra_mesafe);
                        player_script.transform.position=pos;
                    }
                    dx=transform.position.x-player_script.transform.position.x;
                    dy=transform.position.y-player_script.transform.position.y;
                    // The player was just moved, so the carry below starts from where it now is.
                    x=player_script.transform.position.x;
                    y=player_script.transform.position.y;
                }
            }
            else
            {
                animator.SetBool("aktif",false);
            }

        }		
        else
            animator.SetBool("aktif",false);

        // Kutuyu tasıma
        if(tutuk)
        {
            // The box is placed at the player's recorded position plus the grab offset. Continuing
            // the example, a player at 13 puts the box at 11.
            Vector3 current_pos =transform.position; 
            current_pos.x=(float)(x+dx);
            current_pos.y=(float)(y+dy);
            transform.position=current_pos;
        }
    }
}
