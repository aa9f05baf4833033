using UnityEngine;
using UnityEngine.UI;

public class ExpMostrador : MonoBehaviour
{
    public OrbsBehaviour orbs_expe;
    public Text exp_text;
    public Rigidbody2D rb_text;

    // Start is called before the first frame update
    void Start()
    {
        // orbs_expe is handed in by the orb that spawned this popup.
        // The popup rises at 3.5 units/s.
        rb_text.velocity = new Vector2(0, 3.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if(orbs_expe)
        {
            exp_text.text = orbs_expe.exp_otorgada.ToString();
        }
    }
    
    public void Destruir()
    {
        Destroy(this.gameObject);
    }
}
