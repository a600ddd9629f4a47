using UnityEngine;

public class Bola : MonoBehaviour
{
    /// <summary>
    /// The force is applied once in Start, so after launch the shot moves only by physics.
    /// </summary>
    private float velocidad = 500.0f;
    private Rigidbody2D rb;
    Vector2 dirección;
    // Start is called before the first frame update
    void Start()
    {
        //Calcular la dirección del disparo
        rb = GetComponent<Rigidbody2D>();
        // The target is set by Puntero at the moment of the click, so the shot flies toward where
        // the pointer was then, not where it is now.
        dirección = (Puntero.posiciónÚltimaPulsación - transform.position).normalized;
        //Añadir la fuerza
        rb.AddForce(new Vector2(dirección.x * velocidad, dirección.y * velocidad));

        }
}
