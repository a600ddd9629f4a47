/*
 * Teleports the player between the blue and yellow portals, keeping one of each color. On creation
 * a portal registers with GameManager, which destroys the older portal of the same color,
 * refreshes both portals' partner references, and raises the portal counter. When the player
 * touches a portal, the helper is chosen by this portal's tag and the partner's tag, and it moves
 * the player separación units off the partner's center and reshapes the player's velocity. The
 * layers set by Paredes give each portal's side: 8 above the player, 9 below, 10 to the right and
 * 11 to the left.
 */
using UnityEngine;

public class Portales : MonoBehaviour
{
    public GameObject PortalAzul, PortalAmarillo;
    /// <summary>
    /// Distance from the exit portal's center at which the player is placed, along the axis
    /// pointing away from that portal's wall.
    /// </summary>
    private float separación = 1.5f;
    private Vector2 velocidadobjeto;
    private Rigidbody2D jugadorRigid;
    /// <summary>
    /// Player collider saved by OnTriggerEnter2D so the helpers can move its transform.
    /// </summary>
    private Collider2D objeto1;
    private GameManager gameManager;
    private AudioSource Reproductor;
    private AudioClip SonidoEntrada, SonidoSalida;
    void Awake()
    {
        //Inicializar referencias al GameManager y a los portales y aumentar el contador de portales

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Must run before the two reads below, so that GameManager's statics already hold this
        // portal rather than a destroyed predecessor.
        gameManager.SetPortales(gameObject);
        jugadorRigid = GameManager.Jugador.GetComponent<Rigidbody2D>();
        PortalAzul = GameManager.PortalAzul;
        PortalAmarillo = GameManager.PortalAmarillo;
        Reproductor = GetComponent<AudioSource>();
        SonidoEntrada = (AudioClip)Resources.Load("Entrada");
        SonidoSalida = (AudioClip)Resources.Load("Salida");
        // Counts every portal created, replacements included.
        gameManager.NúmeroPortales++;
        gameManager.ActualizarContador();
    }
    /// <summary>
    /// Called by GameManager.SetPortales whenever any portal is created, so an existing portal
    /// drops its reference to a destroyed partner.
    /// </summary>
    public void ActualizarReferencias(){
        PortalAmarillo = GameManager.PortalAmarillo;
        PortalAzul = GameManager.PortalAzul;
    }
    private void OnTriggerEnter2D(Collider2D objeto){
        //Comprobar que el jugador ha entrado en contacto con el objeto
        if(objeto.gameObject.name=="Jugador"){
            objeto1 = objeto;
            //Reproducir sonido de entrada a portal
            Reproductor.clip = SonidoEntrada;
            // The entry sound plays even when no partner exists and no teleport follows.
            Reproductor.Play();
            //Llamar a las funciones correspondientes para cada caso
            if (gameObject.name == "PortalAzul(Clone)"){
                // If the yellow portal has not been created yet, its reference is null and reading
                // its tag throws. The catch only logs, so the player stays where they are.
                try{
                    switch (gameObject.tag)
                    {
                    case "PortalVertical":
                        if (PortalAmarillo.tag == "PortalHorizontal")
                            { VerticalAHorizontal(PortalAmarillo); }
                        else{ VerticalAVertical(PortalAmarillo); }
                        break;
                    case "PortalHorizontal":
                        if (PortalAmarillo.tag == "PortalHorizontal")
                            { HorizontalAHorizontal(PortalAmarillo); }
                        else
                            { HorizontalAVertical(PortalAmarillo); }
                        break;
                    }
                }catch (System.NullReferenceException ex){
                    Debug.Log("Segundo portal aún no creado");
                }
            }else if (gameObject.name == "PortalAmarillo(Clone)"){
                try{
                    switch (gameObject.tag)
                    {
                    case "PortalVertical":
                        if (PortalAzul.tag == "PortalHorizontal")
                            { VerticalAHorizontal(PortalAzul); }
                        else{ VerticalAVertical(PortalAzul); }
                        break;
                    case "PortalHorizontal":
                        if (PortalAzul.tag == "PortalHorizontal")
                            { HorizontalAHorizontal(PortalAzul); }
                        else
                            { HorizontalAVertical(PortalAzul); }
                        break;
                    }
                }catch (System.NullReferenceException ex){
                    Debug.Log("Segundo portal aún no creado");
                }
            }
        }
    }
    //Todas las siguientes funciones usan condiciones para saber en qué lado el jugador mira al atravesar, para cambiar la dirección de
    //la expulsión y dificultar un poco el movimiento
    private void VerticalAHorizontal(GameObject PortalSalida)
    {
        // Vertical entry with a horizontal exit turns the horizontal speed into vertical speed
        // pointing away from the exit's wall. For example, velocity (5, 2) or (-5, 2) at a layer-8
        // exit both give (2, -5), dropping the player below the ceiling portal, while at a layer-9
        // exit both give (2, 5).
        if (PortalSalida.layer == 8)
        {
            objeto1.transform.position = new Vector2(PortalSalida.transform.position.x, PortalSalida.transform.position.y - separación);
            if (jugadorRigid.velocity.x < 0)
            {
                jugadorRigid.velocity = new Vector2(jugadorRigid.velocity.y, jugadorRigid.velocity.x);
            }
            else { jugadorRigid.velocity = new Vector2(jugadorRigid.velocity.y, -jugadorRigid.velocity.x); }
        }
        else
        {
            objeto1.transform.position = new Vector2(PortalSalida.transform.position.x, PortalSalida.transform.position.y + separación);
            if (jugadorRigid.velocity.x < 0)
            {
                jugadorRigid.velocity = new Vector2(jugadorRigid.velocity.y, -jugadorRigid.velocity.x);
            }
            else { jugadorRigid.velocity = new Vector2(jugadorRigid.velocity.y, jugadorRigid.velocity.x); }
        }
    }
    private void HorizontalAVertical(GameObject PortalSalida)
    {
        if (PortalSalida.layer == 11)
        {
            objeto1.transform.position = new Vector2(PortalSalida.transform.position.x + separación, PortalSalida.transform.position.y);
            // Turns the player's sampled vertical speed into a rightward push using its absolute
            // value. For example, VelocidadGravedad -4 and fixedDeltaTime 0.02 give 4 * 15 / 0.02
            // = 3000 on x, and the old horizontal speed becomes the y force.
            if (GameManager.VelocidadGravedad < 0)
            {
                jugadorRigid.AddForce(new Vector2(-GameManager.VelocidadGravedad * 15 / Time.fixedDeltaTime, jugadorRigid.velocity.x));
            }
            else { jugadorRigid.AddForce(new Vector2(GameManager.VelocidadGravedad * 15 / Time.fixedDeltaTime, jugadorRigid.velocity.x)); }
        }
        else
        {
            objeto1.transform.position = new Vector2(PortalSalida.transform.position.x - separación, PortalSalida.transform.position.y);
            // Mirror case for a layer-10 exit, where the same magnitude pushes left.
            if (GameManager.VelocidadGravedad < 0)
            {
                jugadorRigid.AddForce(new Vector2(GameManager.VelocidadGravedad * 15 / Time.fixedDeltaTime, jugadorRigid.velocity.x));
            }
            else { jugadorRigid.AddForce(new Vector2(-GameManager.VelocidadGravedad * 15 / Time.fixedDeltaTime, jugadorRigid.velocity.x)); }
        }
    }
    private void HorizontalAHorizontal(GameObject PortalSalida)
    {
        // Portals on different sides place the player below a top exit (8) and above a bottom one (9);
        // when both are on the same side, only the bottom side (9) places them above and pushes them upward.
        if (PortalSalida.layer != gameObject.layer)
        {
            if (PortalSalida.layer == 8)
            {
                objeto1.transform.position = new Vector2(PortalSalida.transform.position.x, PortalSalida.transform.position.y - separación);
            }
            else { objeto1.transform.position = new Vector2(PortalSalida.transform.position.x, PortalSalida.transform.position.y + separación); }
        }
        else if (PortalSalida.layer == 9)
        {
            objeto1.transform.position = new Vector2(PortalSalida.transform.position.x, PortalSalida.transform.position.y + separación);
            // The push is upward only while the player is falling. With VelocidadGravedad -4 and
            // fixedDeltaTime 0.02 the y force is 4 * 15 / 0.02 * 3 = 9000.
            jugadorRigid.AddForce(new Vector2(jugadorRigid.velocity.x, -GameManager.VelocidadGravedad * 15 / Time.fixedDeltaTime*3));
        }

    }
    private void VerticalAVertical(GameObject PortalSalida)
    {
        if (PortalSalida.layer != gameObject.layer)
        {
            if (PortalSalida.layer == 11)
            {
                objeto1.transform.position = new Vector2(PortalSalida.transform.position.x + separación, PortalSalida.transform.position.y);
            }
            else
            {
                objeto1.transform.position = new Vector2(PortalSalida.transform.position.x - separación, PortalSalida.transform.position.y);
            }
        }
        else
        {
            // When both portals are on the same side, the horizontal speed is reversed so the
            // player leaves moving back the way they came.
            float rebote = jugadorRigid.velocity.x;
            jugadorRigid.velocity = new Vector2(-rebote, jugadorRigid.velocity.y);
            if (PortalSalida.layer == 11)
            {
                objeto1.transform.position = new Vector2(PortalSalida.transform.position.x + separación, PortalSalida.transform.position.y);
            }
            else if (PortalSalida.layer == 10)
            {
                objeto1.transform.position = new Vector2(PortalSalida.transform.position.x - separación, PortalSalida.transform.position.y);
            }
        }
    }
}
