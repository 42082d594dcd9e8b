/*
 * Walks left at 0.5 units per second, fires bullets at random intervals and dies when it touches a
 * trigger tagged "dan" or "game_over_mini". Death plays the dichchet animation and removes the
 * object after a delay. Only a "dan" hit also spawns a random item from itemPrefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dich : MonoBehaviour
{
    public Animator animator;
    public float timeToDestroy;
    public bool isDie;
    public GameObject bulletPrefab;
    public Transform firePoint;
    public float bulletForce = 10f;
    public float rs;
    public float rsmax = 5f;
    public float fireRate = 0.5f;
    private bool canFire = true;
    public GameObject[] itemPrefab;
    private int random;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("dichchet", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDie)
        {
            // Movement and the facing scale run only while alive, so after death the object stands
            // still until it is destroyed.
            transform.Translate(new Vector3(-Time.deltaTime * 0.5f, 0, 0));
            var scale = transform.localScale;
            scale.x = 0.178854f;
            transform.localScale = scale;
        }
        // Once rs reaches rsmax, a living enemy has a 50% chance each frame to fire. rs keeps
        // growing until a shot goes off, then resets.
        if (canFire && !isDie && rs>=rsmax)
        { if (Random.Range(0, 2) == 0)
            { 
                // Returning here skips the rs increment below, so rs stays at or above rsmax and
                // the roll repeats on the next frame.
                return;
            }
            Shoot();
            rs = 0f;
        }
        rs+=Time.deltaTime;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Because of the !isDie check, only the first "dan" hit drops an item.
        if (collision.tag == "dan" && !isDie)
        {
            isDie = true;
            animator.SetBool("dichchet", true);
            DropItem();
            Destroy(gameObject, 1f);
        }
        if (collision.tag == "game_over_mini")
        {
            isDie = true;
            animator.SetBool("dichchet", true);
            Destroy(gameObject, 1.4f);
        }
    }
    void Shoot()
    {
        GameObject bullet = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        rb.AddForce(firePoint.forward * bulletForce, ForceMode2D.Impulse);
    }

    IEnumerator ResetFireRate()
    {
        canFire = false;
        yield return new WaitForSeconds(fireRate);
        canFire = true;
    }
    private void DropItem()
    {
        // Random.Range with ints excludes the upper bound, so each index is in range; an empty
        // array makes Range return 0, and the indexing then throws.
        random = Random.Range(0, itemPrefab.Length);
        Instantiate(itemPrefab[random], transform.position, Quaternion.identity);
    }
}
