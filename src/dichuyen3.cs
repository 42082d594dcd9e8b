/*
 * Uses the same HP, question, cooldown and win logic as dichuyen2. Here the player moves only up
 * and down, can fire whichever way it faces, and sets only the isRunning2 flag. Its own static
 * ke_dich starts at 9 and drops on the same bullet hits. When HP reaches zero a second time, the
 * player is destroyed and "man1" loads instead of a lose panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dichuyen3 : MonoBehaviour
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

    // cooldow ki nang
    public float rs = 1.5f;
    /// <summary>
    /// rs grows by 2 per second, so with rsmax at 1.5 one shot is possible every 0.75 seconds.
    /// </summary>
    public float rsmax = 1.5f;
    void Start()
    {
        win.SetActive(false);
        animator = GetComponent<Animator>();
        animator.SetBool("isRunning2", false);
        win.SetActive(false);
    }

    void Update()
    {

        // cập nhật an doi

        animator.SetBool("isRunning2", false);
       
       

        if (Input.GetKey(KeyCode.UpArrow))
        {
            isRight = true;
            animator.SetBool("isRunning2", true);
            this.gameObject.transform.Translate(0, Time.deltaTime * 5, 0);
            // Vertical moves also force a positive x scale, so the sprite always faces right while
            // moving.
            Vector2 playerScale = transform.localScale;
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            isRight=true;
            animator.SetBool("isRunning2", true);
            this.gameObject.transform.Translate(0, -Time.deltaTime * 5, 0);
            Vector2 playerScale = transform.localScale;
            playerScale.x *= playerScale.x > 0 ? 1 : -1;
            transform.localScale = playerScale;
        }
        
       
       
        if (canFire == true && Input.GetKeyDown(KeyCode.Space)&&rs >= rsmax)
        {

            // bắn
            Shoot();
            rs = 0;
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

            // The first time HP reaches zero, the game pauses and the question opens. Later drops
            // to zero go straight to the else branch.
            if (HP == 0 && count == 1)
            {
                stopgame();

                question.SetActive(true);
                count--;
            }
            else if (HP == 0)
            {
                Destroy(gameObject, 0.1f);
                // The destroy is delayed by 0.1 seconds, and the "man1" load replaces the scene in
                // the meantime.
                SceneManager.LoadScene("man1");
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
        // The current timeScale is saved so that resumegame can put it back after the question
        // closes.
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
        // A right answer takes HP from 0 to 1, and unticking tg1 shows that one life is left.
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
    /// Static and separate from dichuyen2's counter; every bullet hit lowers both, and nothing here
    /// resets it.
    /// </summary>
    public static int ke_dich = 9;
}
