/*
 * Keeps one boss alive at this spawner: once the current instance is destroyed, a new one is
 * created on the next frame.
 */
using UnityEngine;

public class InstanciadorBoss : MonoBehaviour
{
    public GameObject boss_prefab;
    GameObject boss_instance;

    void Start()
    {
        
    }
	
	void Update ()
    {
        if (boss_instance == null)
        {
            boss_instance = Instantiate(boss_prefab, transform.position, transform.rotation);
        }
	}
}
