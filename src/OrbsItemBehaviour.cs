using UnityEngine;

/// <summary>
/// Flies toward the mana or HP point and, within 0.5 units of it, adds one potion of its kind and
/// destroys itself. That happens once, because the object is gone before another Update.
/// </summary>
public class OrbsItemBehaviour : MonoBehaviour
{
    public GameManager game_manager;
    public Transform point_transform;
    public int item_code; // 0 mana point, 1 hp point
    public float speed;
    private float cur_speed;
    public Rigidbody2D orb_rb;


    // Start is called before the first frame update
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        if(item_code == 0){
            point_transform = GameObject.FindGameObjectWithTag("ManaPoint").GetComponent<Transform>();
        }
        if(item_code == 1){
            point_transform = GameObject.FindGameObjectWithTag("HpPoint").GetComponent<Transform>();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if(game_manager){
            float angle = 0f;
            // Ramps cur_speed toward speed at 40 units per second, then hovers around it by one
            // frame's step. At 60 fps that step is about 0.67.
            if(cur_speed < speed){
                cur_speed += (Time.deltaTime*40);
            }else{
                cur_speed -= (Time.deltaTime*40);
            }
            Vector3 lPos = transform.InverseTransformPoint(point_transform.position);
            // Atan2(x, y) measures from local up, so rotating by -angle aims local Y at the point.
            // Velocity then runs along local Y with a small random sideways drift.
            angle = Mathf.Atan2(lPos.x, lPos.y) * Mathf.Rad2Deg;
            transform.Rotate(0, 0, -angle);

            // cada vez que se le aplica una velocidad, se apunta hacia el punto, en el siguiente frame se calcula cual es el nuevo punto y con eso se calcula el nuevo angulo.
            Vector3 direction = transform.TransformDirection(new Vector3(Random.Range(0.1f, 0.5f), cur_speed, 0f));
            orb_rb.velocity = direction;

            // comprobadores de distancia

                if(Vector3.Distance(transform.localPosition, point_transform.localPosition) <= 0.5f){
                    if(item_code == 0){
                        game_manager.mana_potion += 1;
                    }
                    if(item_code == 1){
                        game_manager.hp_potion += 1;
                    }
                    Destroy(gameObject);
                }

        }
        


        
    }
}
