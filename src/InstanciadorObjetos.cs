/*
 * Spawns a random prefab from object_prefab at this point on a timer while the player is alive.
 * With fixed timing it waits time_respawn seconds between spawns. With random timing the interval
 * is drawn from min_timing..max_timing at Start and after each spawn, and spawning also stops once
 * the mission is complete.
 */
using UnityEngine;

public class InstanciadorObjetos : MonoBehaviour
{
    public GameManager game_manager;
    public GameObject[] object_prefab;
    public float time_respawn = 2.5f;
    float timer;
    public bool random_timing;
    public float min_timing;
    public float max_timing;

    // Use this for initialization
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        if (random_timing)
        {
            time_respawn = Random.Range(min_timing, max_timing);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (game_manager)
        {
            // The timer keeps running while spawning is paused, so after a pause the next spawn
            // fires on the first eligible frame.
            timer += Time.deltaTime;

            if (random_timing == false)
            {
                if (game_manager.cur_hp > 0)
                {
                    if (timer >= time_respawn)
                    {
                        Instantiate(object_prefab[Random.Range(0, object_prefab.Length)], transform.position, transform.rotation);
                        timer = 0;
                    }
                }
            }
            else
            {
                if (game_manager.cur_hp > 0 && game_manager.mision_completed == false)
                {
                    if (timer >= time_respawn)
                    {
                        Instantiate(object_prefab[Random.Range(0, object_prefab.Length)], transform.position, transform.rotation);
                        time_respawn = Random.Range(min_timing, max_timing);
                        timer = 0;
                    }
                }
            }
        }
    }
}
