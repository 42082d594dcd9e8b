/*
 * Drives the player in a top-down scene. Update moves it with the arrow keys while the static
 * isMove flag is true. Trigger contacts with tagged colliders start story events, open mini games,
 * change the draw order or end the run. The trigger handler sets the static data.mini1 and
 * data.mini2 flags before showing a mini game, and Start reads them to hide objects already passed
 * and place the player further along the map. The static endEvenvit and endEvenbandao flags are
 * reset in Start and polled in Update, where they hide the duck or show the gun and a timed
 * next-level sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dichuyen : MonoBehaviour
{
    public bool isRight = true;
    public float speed = 2;
   private Animator animator;

    public Animator animatorObjvit;

    public SpriteRenderer spr, nextlv;

    // sduuung cho even1

    private int sknextlv=0;
    /// <summary>
    /// These keep each story trigger to one run per instance. Nothing clears them, so walking into
    /// the same collider again does nothing.
    /// </summary>
    private bool sk1=false, sk2_tiep = false, sk3 = false;
    public evenVit evenVit;
    public even2 even2;
    public even3 even3;
    public GameObject objVit, objSung;
    public resetGame panelThua;
    public GameObject positionMini1, positionMini2,
        bandao, skcuopvit, objsk1, objsk2, objsk3, objsk4, objsk5;
    public minigame1 minigame1;
    // danh cho sound
    public AudioSource audioSource;
    private AudioClip _audioClip;
    public GameObject EndGame;
    private float audioInterval = 0.3f; // Thời gian giữa mỗi lần phát âm thanh
    private float audioTimer; // Thời gian hiện tại theo dõi

    /// <summary>
    /// Static, so every instance shares it and it keeps its value across scene loads. A "dichCho"
    /// hit clears it, and nothing in this class sets it back to true.
    /// </summary>
    public static bool isMove = true;
    public static bool endEvenvit = false, endEvenbandao = false;
    void Start()
    {
        // set sound cho bước di chuyển
        Debug.Log(data.mini1.ToString()+" mini 1");
        Debug.Log(data.mini2.ToString() + " mini 2");
        _audioClip = audioSource.clip;

      //  load mini game

        if(data.mini2)
        {
            // This is checked before mini1, so when both flags are true only this branch runs. It
            // also hides objsk4 and objsk5, which the mini1 branch leaves alone.
            Debug.Log("xong mini2");
            bandao.SetActive(false);
            skcuopvit.SetActive(false);
            objsk1.SetActive(false);
            objsk2.SetActive(false);
            objsk3.SetActive(false);
            objsk4.SetActive(false);
            objVit.SetActive(false);
            objSung.SetActive(true);
            objsk5.SetActive(false);
            transform.position = new Vector3(4.27f, -8.62f,0);
        }
        else if(data.mini1)
        {
            Debug.Log("xong mini1");
            bandao.SetActive(false);
            skcuopvit.SetActive(false);
            objsk1.SetActive(false);
            objsk2.SetActive(false);
            objVit.SetActive(false);
            objSung.SetActive(true);
            objsk3.SetActive(false);
            transform.position = new Vector3(-4.91f, -4.66f, 0);
        }
        animator = GetComponent<Animator>();
        animator.SetBool("isRunning", false);
        animatorObjvit.SetBool("isRun", false);
        // Static fields survive scene loads, so without this reset a flag set in an earlier run
        // would hide the duck or show the gun on the first frame.
        endEvenvit = false;
        endEvenbandao = false;
    }
   
    void Update()
    {
        if (isMove)
        {
            movePlayer();
        }
        else
        {
             animator.SetBool("isRunning", false);
             animatorObjvit.SetBool("isRun", false);
        }
        if(endEvenvit)
        {
            objVit.SetActive(!endEvenvit);
        }
        // Runs for 550 frames once endEvenbandao is set: objSung is activated each frame, and
        // nextlv is shown for the first 500 frames and then hidden. The time is counted in frames,
        // so its length in seconds depends on the frame rate.
        if(endEvenbandao && sknextlv < 550)
        {
            objSung.SetActive(endEvenbandao);
            nextlv.gameObject.SetActive(sknextlv < 500);
            sknextlv++;
        }
    }
    public void movePlayer()
    {

        // Cập nhật animation
        animator.SetBool("isRunning", false);
        // Both running flags are cleared first and set again by any held arrow key, so the run
        // animations stop on the first frame with no key held.
        animatorObjvit.SetBool("isRun", false);

        // Kiểm tra thời gian để phát âm thanh
        audioTimer += Time.deltaTime;

        // audioTimer adds deltaTime every frame. When it reaches audioInterval it goes back to
        // zero, and the step clip plays only if an arrow key is held, so a held key gives one
        // footstep about every 0.3 seconds.
        if (audioTimer >= audioInterval)
        {
            audioTimer = 0f; // Reset thời gian

            // Logic chạy
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow))
            {
                audioSource.PlayOneShot(_audioClip);
            }
        }
        // Each key is checked on its own, so two held keys move on both axes at once. The step is
        // Time.deltaTime * speed per frame, e.g. 2 units per second at the default speed.
        if (Input.GetKey(KeyCode.RightArrow))
        {

            isRight = true;
            animator.SetBool("isRunning", true);
            animatorObjvit.SetBool("isRun", true);
            this.gameObject.transform.Translate(Time.deltaTime * speed, 0, 0);
            Vector2 playerScale = transform.localScale;
            // This multiplier leaves a positive x scale as it is and negates a negative one, so
            // the sprite ends facing right. Up and Down use the same rule.
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {

            isRight = true;
            animator.SetBool("isRunning", true);
            animatorObjvit.SetBool("isRun", true);
            this.gameObject.transform.Translate(0, Time.deltaTime * speed, 0);
            Vector2 playerScale = transform.localScale;
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            isRight= true; 
            animator.SetBool("isRunning", true);
            animatorObjvit.SetBool("isRun", true);
            this.gameObject.transform.Translate(0, -Time.deltaTime * speed, 0);
            Vector2 playerScale = transform.localScale;
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            isRight = false;
            animator.SetBool("isRunning", true);
            animatorObjvit.SetBool("isRun", true);

            gameObject.transform.Translate(-Time.deltaTime * speed, 0, 0);
            Vector2 playerScale = transform.localScale;
            // This is the mirror rule: a positive x scale is negated and a negative one is kept.
            // Left is checked last, so it decides the facing when Left and Right are both held.
            playerScale.x *= playerScale.x > 0 ? -1 : 1;
            transform.localScale = playerScale;
        }
    }   


    private void OnTriggerEnter2D(Collider2D collision)
    {

        // The tags are tested one by one, not as else-if, so each tag runs only its own branch.
        if(collision.tag == "even" && sk1 == false)
        {
            sk1 = true;
            evenVit.show();
            
        }
        if (collision.tag == "even1_tiep" && sk2_tiep == false)
        {
            sk2_tiep = true;
            even2.show();
           
        }
        if (collision.tag == "even2" && sk3 == false)
        {
            sk3 = true;
            even3.show();
        }
        // Touching a "dichCho" collider shows the lose panel and stops movement by clearing the
        // static isMove flag.
        if (collision.tag == "dichCho")
        {
            panelThua.show();
            isMove = false;
        }
        if(collision.tag == "oderlayout")
        {
            // The draw order is chosen once, on entry, from the heights: below the collider's
            // object, spr gets order 15; otherwise it gets 10.
            if(transform.position.y < collision.gameObject.transform.position.y)
            {
                spr.sortingOrder = 15;
            }
            else
            {
                spr.sortingOrder = 10;
            }    
        }
        if(collision.tag == "mini1")
        {
           
            // The flag is set before the mini game opens, so the next Start moves past this point.
            // The "mini2" branch does the same with data.mini2 and opens the same minigame1
            // object.
            data.mini1 =true;
            minigame1.show();
            Debug.Log("load mini1");
        }    
    
        if(collision.tag == "mini2")
        {
            data.mini2 = true;
            minigame1.show();
            Debug.Log("load mini2");
        }    
        if(collision.tag== "endgame")
        {
            EndGame.SetActive(true);
        }
    }

    public void exitGame()
    {
        Application.Quit();
    }
}
