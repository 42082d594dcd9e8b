/*
 * Controls the player in a shooting stage. Update moves it with the arrow keys at 5 units per
 * second, fires on Space while it faces right and the cooldown is full, and shows the win object
 * once the static enemy counter ke_dich reaches zero. Bullets that hit "mini_dich" colliders lower
 * that counter. Each "dan_dich" hit takes one HP and ticks an HP toggle. The first time HP reaches
 * zero the game pauses and a question panel opens; its answer buttons either give back one HP and
 * resume, or reload "man1". A second drop to zero destroys the player and shows the lose object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dichuyen2 : MonoBehaviour
{
    public Animator animator;
    private Rigidbody2D rb;

    public GameObject win;

    public GameObject question;
    private float timeLive;
    public AudioSource shootingSound; // Thành phần âm thanh
    public AudioClip shoot;

    public bool isRight = true;
   
    public GameObject bulletPrefab;
    public float bulletForce = 10f;
    public Transform firePoint;
    public float fireRate = 0.5f; // Thời gian giữa các lần bắn
    private bool canFire = true;
    private int HP = 3;
    private int count = 1;
    // ui
    public Toggle tg1, tg2, tg3;
    
    /// <summary>
    /// Cooldown meter: rs grows by 2 per second, and a shot needs rs &gt;= rsmax. With 1.5, firing
    /// is possible every 0.75 seconds; each shot sets rs back to 0.
    /// </summary>
    public float rs = 1.5f;
    public float rsmax = 1.5f;

    public float load = 3;
    public float loadMax = 3;

    public bool canFire2 = false;

   public GameObject lose;
    void Start()
    {
        win.SetActive(false);
        animator = GetComponent<Animator>();
        animator.SetBool("isRunning2", false);
        animator.SetBool("isRunning", false);
        animator.SetBool("trai", false);
        animator.SetBool("phai", false);
        win.SetActive(false);
    }

    void Update()
    {

        // cập nhật an doi

        animator.SetBool("isRunning2", false);
        // All four animator flags are cleared every frame, so only those for keys held this frame
        // end up true.
        animator.SetBool("isRunning", false);
        animator.SetBool("trai", false);
        animator.SetBool("phai", false);
        
        if (Input.GetKey(KeyCode.UpArrow))
        {
            animator.SetBool("isRunning2", true);
            this.gameObject.transform.Translate(0, Time.deltaTime * 5, 0);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            
            animator.SetBool("isRunning2", true);
            this.gameObject.transform.Translate(0, -Time.deltaTime * 5, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            isRight= false;
            animator.SetBool("trai",true);
            gameObject.transform.Translate(-Time.deltaTime * 5, 0, 0);
            Vector2 playerScale = transform.localScale;
            // A positive x scale is negated and a negative one kept, so holding Left always faces
            // the sprite left.
            playerScale.x *= playerScale.x > 0 ? -1 : 1;
            transform.localScale = playerScale;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            isRight= true;
            animator.SetBool("phai", true);
            gameObject.transform.Translate(Time.deltaTime * 5, 0, 0);
            Vector2 playerScale = transform.localScale;
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;

        }
        if (isRight==true)
        {
            // Space works only while isRight is true. After Left was the last horizontal key, no
            // shot fires until Right is pressed.
            if (canFire == true && Input.GetKeyDown(KeyCode.Space)&& rs >= rsmax)
            {

                // bắn
                Shoot();
                rs = 0;
            }
        }

        rs += 2 * Time.deltaTime;
     

       

        if (ke_dich <= 0)
        {
            win.SetActive(true);
        }
    }

    void Shoot()
    {
        GameObject bullet = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

        // Áp dụng lực bắn theo hướng từ firePoint
        bulletRb.AddForce(firePoint.forward * bulletForce, ForceMode2D.Impulse);
        shootingSound.PlayOneShot(shoot);
    }

    IEnumerator ResetFireRate()
    {
        canFire = false;
        yield return new WaitForSeconds(fireRate);
        canFire = true;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "dan_dich")
        {

            HP--;
            setHPinmenu();

            // count starts at 1, so the question is offered only the first time HP reaches zero.
            // After dung gives one HP back, the next hit takes HP to zero again and goes to the
            // else branch.
            if (HP == 0 && count == 1)
            {
                stopgame();

                question.SetActive(true);
                count--;
            }
            else if( HP == 0)
            {
                Destroy(gameObject, 0.1f);
                lose.SetActive(true);
            }
        }
    }
    public void setHPinmenu()
    {
        if (HP == 2)
        {
            tg3.isOn = true;
        }
        if (HP == 1)
        {
            tg2.isOn = true;
        }
        if (HP == 0)
        {
            tg1.isOn = true;
        }
    }
   private void stopgame()
    {
        // The current timeScale is saved so that resumegame restores it instead of assuming 1.
        // Both answer paths call resumegame, because Time.timeScale keeps its value across scene
        // loads.
        timeLive = Time.timeScale;
        Time.timeScale = 0;
    }
    private void resumegame()
    {
        Time.timeScale = timeLive;
        
    }
    public void dung()
    {
       
        question.SetActive(false);
        // A right answer takes HP from 0 to 1. Unticking tg1 makes the toggles show one life left,
        // since tg2 and tg3 stay on.
        HP++;
        resumegame();
        tg1.isOn = false;
    }
    public void sai()
    {
       
        question.SetActive(false);
        resumegame();
        SceneManager.LoadScene("man1");
    }

    public void loadMap1()
    {
        SceneManager.LoadScene("man1");
        win.SetActive(false);
    }
    /// <summary>
    /// Static, so it keeps its value across scene loads; nothing in this class sets it back to 10.
    /// </summary>
    public static int ke_dich = 10;
}
