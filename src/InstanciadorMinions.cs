/*
 * Spawns cantidad_instanciar copies of the minion prefab at this point, one per frame, counting
 * down to zero.
 */
using UnityEngine;

public class InstanciadorMinions : MonoBehaviour
{
    public int cantidad_instanciar;
    public GameObject minion_prefab;

    void Start()
    {
        
    }
	
	void Update ()
    {
        if(cantidad_instanciar > 0)
        {
            Instantiate(minion_prefab, transform.position, transform.rotation);
            cantidad_instanciar -= 1;
        }
	}
}
