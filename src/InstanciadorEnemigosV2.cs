/*
 * Spawns enemies at this point while the player is alive and the mission is unfinished, using the
 * GameManager found by tag. The number of Enemy-tagged objects caps how many exist at once. The
 * prefab index is drawn from a window from min_enemy up to max_enemies minus one, which slides up
 * as max_enemies grows.
 */
using UnityEngine;

public class InstanciadorEnemigosV2 : MonoBehaviour
{
    public GameManager game_manager;
    public GameObject[] enemigos;
    public int index_spawn;
    public int max_enemies = 1;
    int min_enemy = 0;
    float timer;
    float timer_respawn = 1.5f;
    float timer_levelUp;
    public GameObject[] enemigos_spameados;

    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	void Update ()
    {
        if (game_manager)
        {
            if (game_manager.cur_hp > 0 && game_manager.mision_completed == false)
            {
                enemigos_spameados = GameObject.FindGameObjectsWithTag("Enemy");

                // Keeps the window of prefab types at most five wide by advancing min_enemy one
                // per frame, with no spawning or difficulty timing on those frames. Example: max 8
                // raises min from 0 to 3, then picks from 3 to 7.
                if (Mathf.Abs(min_enemy - max_enemies) > 5)
                {
                    min_enemy += 1;
                }
                else
                {
                    if (enemigos_spameados.Length < max_enemies)
                    {
                        timer += Time.deltaTime;

                        if (timer >= timer_respawn)
                        {
                            Instantiate(enemigos[Random.Range(min_enemy, max_enemies)], transform.position, transform.rotation);
                            timer = 0;
                        }
                    }

                    // Every 60 seconds difficulty goes up and one more enemy, and enemy type, is
                    // allowed, up to the number of enemy types.
                    timer_levelUp += Time.deltaTime;
                    if (timer_levelUp >= 60)
                    {
                        game_manager.dificultad ++;
                        max_enemies = Mathf.Min(max_enemies + 1, enemigos.Length);
                        timer_levelUp = 0;
                    }
                }
            }
        }
	}
}
