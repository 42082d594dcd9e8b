using UnityEngine;

public class random : MonoBehaviour
{
    public GameObject objectToSpawn;  // Prefab để spawn
    public Transform[] spawnPoints;  // Mảng chứa các điểm spawn
    public int eny = 5;
    public float count = 4;
    public float countMax = 4;
    // Start is called before the first frame update
    void Start()
    {
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {
        count += Time.deltaTime;
        // eny >= 0 makes eny + 1 spawns. With 5 that is six objects, one every countMax seconds,
        // the first after 4 s.
        if (count >= countMax && eny >= 0)
        {
            showEny();


            count = 0;
            eny--;
        }
    }
    

    void showEny()
    {
        int randomIndex = Random.Range(0, spawnPoints.Length);

        // Lấy vị trí spawn ngẫu nhiên từ mảng
        Transform spawnPoint = spawnPoints[randomIndex];

        // Spawn object tại vị trí ngẫu nhiên
        Instantiate(objectToSpawn, spawnPoint.position, Quaternion.identity);
    }
  
}
