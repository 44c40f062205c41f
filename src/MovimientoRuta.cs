using UnityEngine;

/// <summary>
/// Moves a competitor along the route as a fraction of the path length. x and z come from the path;
/// height comes from a floor raycast plus vertical speed.
/// </summary>
public class MovimientoRuta : MonoBehaviour {
    public Transform personaje;                 //Game object de la skin del jugador
    public bool humano;                         //define si el competidor es jugador humano, o si se mueve por ruta de interpolación matemática

    public GameObject objetoFisico;                         // objeto de fisica
    public ParticleSystem particulasVelocidad1;
    public ParticleSystem particulasVelocidad2;
    public ParticleSystem particulasCorrer;
    public ParticleSystem particulasRespuestaCorrecta;
    public ParticleSystem particulasTurbo;
    public ParticleSystem particulasNeuroTurbo;
    public ParticleSystem particulasRetraso;
    public ParticleSystem particulasGolpeColision;
    public ParticleSystem particulasAtaque;

    private AdministradorBusquedas administradorBusquedas;             //contiene refencia al canvas
    private AdministradorSonidos administradorSonidos;                  //administra los sonidos
    private GameObject ruta;                            //referencia al game object que tiene la creacion de la ruta
    private CreadorRuta creadorRuta;                    //objeto que crea la ruta
    private Juego juego;                                //objeto que maneja el juego
    private Transform[] pathRuta;               //define la ruta a recorrer
    
    private float porcentajeTotalRecorrido;             //define el porcentaje actual de recorrido                
    private float velocidadY;                           //define la velocidad en el eje Y
    private RaycastHit hit;                              //Obtiene la informacion de colision del rayo usado para detectar el piso
    private Vector3 floorPosition;                      //Posición del piso cuando se detecta
    private bool pisoDetectado;                         //define si hay piso al cual adaptar la posición del competidor

    private EDireccion direccion;                       //adelante o detrás
    private EEstadoMovimiento estadoMovimiento;         //control general del estado de movimientos para controlar acciones específicas
    private EEstadoCompetidor estadoCompetidor;         //control de estados de accion y desición para el competidor
    private FisicaVehiculo fisicaVehiculo;              //maneja las fuerzas que afectan el vehiculo     
    private AnimacionJugador animacionJugador;          //maneja las animaciones del personaje

    private float segundosCronometroEMovimiento;         //tiempo restante del estado actual 
    private float segundosCronometroECompetidor;         //tiempo restante del estado actual 

    private Competidor competidor;
    private float longitudRuta;                          //almacena el tamaño de la ruta 
    private bool inicializado;

    public LayerMask mascara = -1;                              //Capa de la cual se obtiene la información del rayo que detecta la colisión con el piso
    private float lookAheadAmount = 0.01f;                       //define la distancia sobre la ruta a donde debe mirar el personaje, previendo los giros de la ruta
    private float longitudRayo = 5;                          //longitud del rayo que detecta el piso
    private EEstadoSalto estadoSalto = EEstadoSalto.EnTierra;

    private float segundosDuracionTurbo=1.00f;                          
    private float segundosDuracionRetraso=1.50f;
    private float segundosDuracionResbalar=2.00f;
    private float segundosDuracionAtacar=0.6f;

    private void Start() {
        inicializar();
    }

    /// <summary>
    /// Runs once only. The turbo methods and getLongitudRuta call it so they work before Start.
    /// Needs a scene object named "AdministradorBusquedas".
    /// </summary>
    public void inicializar() {
        if (!inicializado) {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
            juego = administradorBusquedas.getJuego().GetComponent<Juego>();
            competidor = GetComponentInChildren<Competidor>();
            ruta = administradorBusquedas.getRuta();
            creadorRuta = administradorBusquedas.getCreadorRuta().GetComponent<CreadorRuta>();
            // The route is built before its children are counted and read below.
            creadorRuta.crearRuta();                                    //crear ruta
            fisicaVehiculo = GetComponent<FisicaVehiculo>();
            animacionJugador = objetoFisico.GetComponent<AnimacionJugador>();
            //ordenar el orden de los puntos, según la numeración del prefab
            string[] partes = null;
            int indice = 0;
            // Each child name must be "prefix-N" with N from 1 to childCount; "p-003" goes to slot
            // 2. A repeated number overwrites a slot and leaves another null, and N out of range
            // throws. NumeracionPista produces such names.
            pathRuta = new Transform[ruta.transform.childCount];
            for (int i = 0; i < ruta.transform.childCount; i++) {
                partes = ruta.transform.GetChild(i).name.Split('-');
                indice = int.Parse(partes[1]) - 1;
                pathRuta[indice] = ruta.transform.GetChild(i);
            }
            longitudRuta = iTween.PathLength(pathRuta) ;
            fisicaVehiculo.setLongitudRuta(longitudRuta);
            if (!humano) {
                // AI competitors start 3 world units into the route; on a 300-unit route that is
                // 0.01. Human competitors start at 0.
                porcentajeTotalRecorrido = 3f / longitudRuta;
                direccion = EDireccion.Adelante;
            }
            estadoMovimiento = EEstadoMovimiento.acelerando;
            estadoSalto = EEstadoSalto.EnTierra;
            // Places the character on the path and floor before the first Update.
            FindFloorAndRotation();
            actualizarPosicion();
            inicializado = true;
        }
    }

    private void Update() {
        // In any other game state nothing moves and no timer runs down.
        if (juego.getEstado() == EstadoJuego.Activo || juego.getEstado() == EstadoJuego.PreparacionFinNivel || juego.getEstado() == EstadoJuego.FinNivel || juego.getEstado() == EstadoJuego.Tutorial) {
            //evaluar tiempo turbo
            if (estadoMovimiento == EEstadoMovimiento.turbo || estadoMovimiento == EEstadoMovimiento.superTurbo || estadoMovimiento == EEstadoMovimiento.retraso) {
                // Counts down while positive. The state falls back on the frame after the timer
                // reaches zero, and the clamp keeps it from going negative. Turbo, superTurbo and
                // retraso share this timer.
                if (segundosCronometroEMovimiento > 0) {
                    segundosCronometroEMovimiento -= Time.deltaTime;
                } else {
                    estadoMovimiento = EEstadoMovimiento.desacelerando;
                }
                if (segundosCronometroEMovimiento < 0) {
                    segundosCronometroEMovimiento = 0;
                }
            }
            //evaluar estado resbalando
            if (estadoCompetidor == EEstadoCompetidor.Resbalando) {
                // Resbalando and Atacando share segundosCronometroECompetidor; estadoCompetidor
                // holds only one of them at a time.
                if (segundosCronometroECompetidor > 0) {
                    segundosCronometroECompetidor -= Time.deltaTime;
                } else {
                    estadoCompetidor = EEstadoCompetidor.Normal;
                }
                if (segundosCronometroECompetidor < 0) {
                    segundosCronometroECompetidor = 0;
                }
            }
            //evaluar estado atacando
            if (estadoCompetidor == EEstadoCompetidor.Atacando) {
                if (segundosCronometroECompetidor > 0) {
                    segundosCronometroECompetidor -= Time.deltaTime;
                } else {
                    estadoCompetidor = EEstadoCompetidor.Normal;
                }
                if (segundosCronometroECompetidor < 0) {
                    segundosCronometroECompetidor = 0;
                }
            }
            // Order matters: advance along the path, find the floor at the new fraction, then
            // apply vertical motion against that floor.
            moverPersonaje();
            FindFloorAndRotation();
            actualizarPosicion();
        }
    }

    void OnDrawGizmos() {
        if (pathRuta != null) {
            iTween.DrawPath(pathRuta, Color.blue);
        }
    }

    private void moverPersonaje() {
        switch (estadoMovimiento) {
            case EEstadoMovimiento.turbo:
                if (!particulasCorrer.isPlaying) {
                    particulasCorrer.Play();    
                }
                // The product is a fraction of the route, because the speed is scaled by the route
                // length passed to FisicaVehiculo.
                porcentajeTotalRecorrido += Time.deltaTime * fisicaVehiculo.getVelocidad(Time.deltaTime, EEstadoMovimiento.turbo, competidor.getMonedas());
                break;
            case EEstadoMovimiento.superTurbo:
                if (!particulasCorrer.isPlaying) {
                    particulasCorrer.Play();
                }
                porcentajeTotalRecorrido += Time.deltaTime * fisicaVehiculo.getVelocidad(Time.deltaTime, EEstadoMovimiento.superTurbo, competidor.getMonedas());
                break;
            case EEstadoMovimiento.retraso:
                if (!particulasCorrer.isPlaying) {
                    particulasCorrer.Play();
                }
                porcentajeTotalRecorrido += Time.deltaTime * fisicaVehiculo.getVelocidad(Time.deltaTime, EEstadoMovimiento.retraso, competidor.getMonedas());
                break;
            // Colliding holds the competitor in place until liberarColisionObstaculoRigido.
            case EEstadoMovimiento.colisionandoObjetoRigido:
                if (!particulasCorrer.isPlaying) {
                    particulasCorrer.Play();
                }
                break;
            case EEstadoMovimiento.detenerFinRecorrido:
                particulasCorrer.Stop();
                break;
            // Any other state, including the acelerando set in inicializar, becomes desacelerando
            // on its first moving frame.
            default:
                if (!particulasCorrer.isPlaying) {
                    particulasCorrer.Play();
                }
                estadoMovimiento = EEstadoMovimiento.desacelerando;
                porcentajeTotalRecorrido += Time.deltaTime * fisicaVehiculo.getVelocidad(Time.deltaTime, EEstadoMovimiento.desacelerando, competidor.getMonedas());
                break;
        }   
    }

    private void FindFloorAndRotation() {
        // Only the fractional part is used, so 1.25 puts the character at 25% of the path on the
        // next lap.
        float currentPercent = porcentajeTotalRecorrido % 1f;
        Vector3 currentPosition = iTween.PointOnPath(pathRuta, currentPercent);

        //determina la rotacion
        Vector3 direction = new Vector3(0, 0, 0);
        // The look-ahead point must stay within 0..1. Within 0.01 of either end, the facing from
        // an earlier frame is kept.
        if (((currentPercent - lookAheadAmount) >= 0f) && ((currentPercent + lookAheadAmount) <= 1f)) {
            if (this.direccion == EDireccion.Adelante) {
                direction = iTween.PointOnPath(pathRuta, currentPercent + lookAheadAmount);
            } else {
                direction = iTween.PointOnPath(pathRuta, currentPercent - lookAheadAmount);
            }
            personaje.LookAt(direction);
            //mantener los giros de la rotacion
            float persEulerY = personaje.eulerAngles.y;
            personaje.eulerAngles = new Vector3(0, persEulerY, 0);
        }

        //origen del rayo que detecta el piso
        Vector3 raycastOrigen = currentPosition;
        if (objetoFisico != null) {
            // The ray starts 3 units above the character. With a 5-unit ray, floor is found at
            // most 2 units below the character.
            raycastOrigen = new Vector3(objetoFisico.transform.position.x, personaje.position.y + 3, objetoFisico.transform.position.z);
        }
        if (Physics.Raycast(raycastOrigen, -Vector3.up, out hit, longitudRayo, mascara.value)) {
	        pisoDetectado = true;
	        Debug.DrawRay(raycastOrigen, -Vector3.up * hit.distance);
	        floorPosition = hit.point;
	        // Only the height of the hit is kept; x and z stay on the path.
	        floorPosition = new Vector3(currentPosition.x, floorPosition.y, currentPosition.z);
		} else {
	        pisoDetectado = false;
	        // No floor means airborne, which also blocks saltar and atacar until floor is detected
	        // again.
	        estadoSalto = EEstadoSalto.EnAire;
	        floorPosition = new Vector3(currentPosition.x, currentPosition.y, currentPosition.z);
		}
    }

    /// <summary>
    /// Integrates height as y += deltaTime * velocidadY while x and z snap to the path.
    /// </summary>
    private void actualizarPosicion() {

        velocidadY = fisicaVehiculo.getVelocidadY(Time.deltaTime);  //obtener el componenete de velocidad a aplicar en y

        //mantener la relación entre la entrada de los valores de la posición x y el floorposition
        personaje.position = new Vector3(floorPosition.x, personaje.position.y + Time.deltaTime*velocidadY , floorPosition.z);

        if (pisoDetectado) {
            // Lands only after sinking below the floor: snaps onto it and resets vertical speed to
            // 0 in FisicaVehiculo.
            if (personaje.position.y < floorPosition.y) {
                velocidadY = 0;
                estadoSalto = EEstadoSalto.EnTierra;
                //mantener la relación entre la entrada de los valores de la posición x y el floorposition
                personaje.position = new Vector3(floorPosition.x, floorPosition.y, floorPosition.z);
                //reinicar la velocidad en Y
                fisicaVehiculo.setVelocidadInicialY(velocidadY);
            }
        }
    }

    /// <summary>
    /// Repeated calls restart the 1 s timer instead of adding to it.
    /// </summary>
    public void aplicarTurbo() {
       
        //si el competidor ya llegó a la meta, no aplica ningún efecto de turbo
        inicializar();
        if (estadoMovimiento != EEstadoMovimiento.detenerFinRecorrido) {
            //aplica la velocidad turbo 
            estadoMovimiento = EEstadoMovimiento.turbo;
            //reinicia el tiempo de turbo
            segundosCronometroEMovimiento = segundosDuracionTurbo;
            if (particulasRespuestaCorrecta != null) {
                particulasRespuestaCorrecta.Play();
            }
            if (particulasVelocidad1 != null) {
                particulasVelocidad1.Play();
            }
        }
    }

    /// <summary>
    /// Uses the same 1 s duration as turbo; only the speed state, effects and sound differ.
    /// </summary>
    public void aplicarSuperTurbo() {

        //si el competidor ya llegó a la meta, no aplica ningún efecto de turbo
        inicializar();
        if (estadoMovimiento != EEstadoMovimiento.detenerFinRecorrido) {
            //aplica la velocidad superturbo
            estadoMovimiento = EEstadoMovimiento.superTurbo;
            //reinicia el tiempo de superturbo
            segundosCronometroEMovimiento = segundosDuracionTurbo;
            if (particulasTurbo != null) {
                particulasTurbo.Play();
            }
            if (particulasVelocidad2 != null) {
                particulasVelocidad2.Play();
            }
            if (humano) {
                administradorSonidos.playSonidoTurboPad();
            }
        }
    }

    /// <summary>
    /// Same state and duration as aplicarSuperTurbo; it differs only in its particle effect.
    /// </summary>
    public void aplicarNeuroTurbo() {

        //si el competidor ya llegó a la meta, no aplica ningún efecto de turbo
        inicializar();
        if (estadoMovimiento != EEstadoMovimiento.detenerFinRecorrido) {
            //aplica la velocidad superturbo
            estadoMovimiento = EEstadoMovimiento.superTurbo;
            //reinicia el tiempo de superturbo
            segundosCronometroEMovimiento = segundosDuracionTurbo;
            if (particulasNeuroTurbo != null) {
                particulasNeuroTurbo.Play();
            }
            if (particulasVelocidad2 != null) {
                particulasVelocidad2.Play();
            }
            if (humano) {
                administradorSonidos.playSonidoTurboPad();
            }

        }
    }

    /// <summary>
    /// A coin is taken even after the finish. This does not call inicializar, so competidor must
    /// already be set.
    /// </summary>
    public void aplicarRetraso() {

        competidor.decrementarMonedas();
        //si el competidor ya llegó a la meta, no aplica ningún efecto de turbo
        if (estadoMovimiento != EEstadoMovimiento.detenerFinRecorrido) {
            //aplica la velocidad de retraso
            estadoMovimiento = EEstadoMovimiento.retraso;
            //reinicia el tiempo de retraso
            segundosCronometroEMovimiento = segundosDuracionRetraso;
            if (particulasRetraso!=null) {
                particulasRetraso.Play();
            }
        }
    }

    public float getPorcentajeTotalRecorrido() {
        return porcentajeTotalRecorrido;
    }

    /// <summary>
    /// Jumps only from the ground while Normal or Atacando; Resbalando and GameOver block it.
    /// </summary>
    public void saltar() {
        if (estadoSalto == EEstadoSalto.EnTierra) {
            if (estadoCompetidor == EEstadoCompetidor.Normal || estadoCompetidor == EEstadoCompetidor.Atacando) {
                if (humano) {
                    administradorSonidos.playSonidoJugadorSaltar();
                }
                fisicaVehiculo.setVelocidadInicialY(fisicaVehiculo.getImpulsoSalto());
                estadoSalto = EEstadoSalto.EnAire;
                if (animacionJugador != null) {
                    animacionJugador.playSaltar();
                }
            }
        }
    }

    public void atacar() {
        if (estadoSalto == EEstadoSalto.EnTierra) {
            if (estadoCompetidor == EEstadoCompetidor.Normal || estadoCompetidor == EEstadoCompetidor.Atacando) {
                if (humano) {
                    administradorSonidos.playSonidoJugadorSaltar();
                }
                estadoCompetidor = EEstadoCompetidor.Atacando;
                // Attacking again restarts the 0.6 s timer.
                segundosCronometroECompetidor = segundosDuracionAtacar;
                if (animacionJugador != null) {
                    animacionJugador.playAtacar();
                }
                if (particulasAtaque != null) {
                    particulasAtaque.Play();
                }
            }
        }
    }

    public void evaluarObstaculoAlFrente() {
    }

    /// <summary>
    /// While Resbalando, further hits are ignored for 2 s, so one slide costs one coin.
    /// aplicarRetraso runs before the state changes.
    /// </summary>
    public void colisionarObstaculo() {
        if (estadoCompetidor == EEstadoCompetidor.Normal || estadoCompetidor == EEstadoCompetidor.Atacando) {
            aplicarRetraso();
            estadoCompetidor = EEstadoCompetidor.Resbalando;
            segundosCronometroECompetidor = segundosDuracionResbalar;
            if (humano) {
                administradorSonidos.playSonidoColisionObstaculo();
            }
            if (animacionJugador != null) {
                animacionJugador.playResbalar();
            }
            if (particulasGolpeColision != null) {
                particulasGolpeColision.Play();
            }
        }
    }


    /// <summary>
    /// detenerFinRecorrido blocks every turbo and retraso; nothing in this class clears it.
    /// </summary>
    public void caerGameOver() {
        estadoMovimiento = EEstadoMovimiento.detenerFinRecorrido;
        estadoCompetidor = EEstadoCompetidor.GameOver;
        if (animacionJugador != null) {
            animacionJugador.playCaerGameOver();    
        }
    }

    /// <summary>
    /// Runs only if animacionJugador exists. It reuses the 1.5 s retraso state, then moves on to
    /// desacelerando.
    /// </summary>
    public void celebrar() {
        if (animacionJugador != null) {
            estadoMovimiento = EEstadoMovimiento.retraso;
            //reinicia el tiempo de turbo
            segundosCronometroEMovimiento = segundosDuracionRetraso;
            competidor.girarProlongado();
            animacionJugador.playCelebrar();
        }   
    }

    public void colisionarObstaculoRigido() {
        estadoMovimiento = EEstadoMovimiento.colisionandoObjetoRigido;
    }

    public void detenerFinRecorrido() {
        estadoMovimiento = EEstadoMovimiento.detenerFinRecorrido;
        particulasCorrer.Stop();
    }

    /// <summary>
    /// Releases only if still colliding, so any state set since then is kept.
    /// </summary>
    public void liberarColisionObstaculoRigido() {
        if (estadoMovimiento == EEstadoMovimiento.colisionandoObjetoRigido) {
            estadoMovimiento = EEstadoMovimiento.desacelerando;
        }
    }

    public EEstadoCompetidor getEstadoCompetidor() {
        return estadoCompetidor;
    }

    /// <summary>
    /// Initializes first so the length is valid even before Start.
    /// </summary>
    public float getLongitudRuta() {
        inicializar();
        return longitudRuta;
    }
}
