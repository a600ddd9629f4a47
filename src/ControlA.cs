using UnityEngine;

public class ControlA : MonoBehaviour
{
    private float speed= 10.0f;
    private Rigidbody2D rb;
    private Animator animacion;
    SpriteRenderer sr;
    private Transform tf;
    public bool EnSuelo= true;
    public bool SaltoPulsado;
    private float y0, vy0;
    // Start is called before the first frame update
    void Start()
    {
        rb= GetComponent<Rigidbody2D>();
        animacion = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
        tf = GetComponent<Transform>();
    }
    /// <summary>
    /// EnSuelo is inferred from vertical movement, not from collisions: if the height and the vertical
    /// speed changed by less than 0.01 since the last step, the player counts as grounded. At the top of
    /// a jump the height barely changes, but gravity still changes the speed.
    /// </summary>
    private void FixedUpdate(){
        float Horizontal = Input.GetAxis ("Horizontal");
        //Saltar
        if (Input.GetAxis("Jump") == 1) {
            SaltoPulsado = true;
        }
        if (SaltoPulsado && EnSuelo){
            // The jump sets both axes at once, so a jump at full right input sets velocity to (10,
            // 10).
            Vector2 VelocidadSalto = new Vector2(Horizontal, 1.0f);
            rb.velocity = VelocidadSalto*speed;
            EnSuelo = false;
            
        }else {
            rb.velocity = new Vector2( Horizontal*speed, rb.velocity.y);
        }
        //Calcular en todo momento si estás en suelo por si caes mientras el jugador no pulsó salto
        if (Mathf.Abs(tf.position.y-y0)<0.01 && Mathf.Abs(rb.velocity.y-vy0)<0.01){
            EnSuelo = true;
            SaltoPulsado = false;
        }
        y0 = tf.position.y;
        vy0 = rb.velocity.y;
        //Si te estás moviendo, animación de movimiento; si no, no la reproduce
        if(rb.velocity.x != 0){
            animacion.SetBool("EnMovimiento",true);
        }else{animacion.SetBool("EnMovimiento",false);}
        //El jugador se mira al sentido al que se dirige
        if (rb.velocity.x < 0){
            sr.flipX = true;
        }else if (rb.velocity.x >0){
            sr.flipX=false;
        }
    }
}
