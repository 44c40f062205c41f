/*
 * Persists player data, level progress, event scores and the ModoInfinito score in Unity
 * PlayerPrefs, each under its own key. Player data becomes a dictionary of short keys, is
 * serialized to JSON with MiniJSON and is encrypted with AES256. Level and event lists are stored
 * as plain JSON arrays, and the ModoInfinito score as plain text. Each setter overwrites its key
 * as a whole and calls PlayerPrefs.Save. Each getter returns defaults or an empty list when its
 * key is absent, so each setter and getter must agree on key names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class OperacionesDatos
{
    /// <summary>
    /// PlayerPrefs key names; changing one makes data saved under the old name unreachable through
    /// these methods.
    /// </summary>
    public const string keyDatos = "datos";
    public const string keyDatosNiveles = "datosNiveles";
    public const string keyDatosEventos = "datosEventos";
    public const string keyDatosModoInfinito = "datosInfinito";

    /// <summary>
    /// Erases every PlayerPrefs key in the app, not just the four listed above, and logs the call.
    /// </summary>
    public static void borrar()
    {
        Debug.Log("borrar");
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Removes one key; passing keyDatos, for example, makes getDatos return all defaults next
    /// time.
    /// </summary>
    public static void borrarLlave(string llave)
    {
        PlayerPrefs.DeleteKey(llave);
    }

    /// <summary>
    /// Each short key must match the one getDatos looks up; idUs carries nombre. Dictionary.Add
    /// throws ArgumentException on a repeated key, so a new field needs a key not used above.
    /// </summary>
    public static void setDatos(EstructDatosApp estructDatos)
    {
        Dictionary<string, object> datos = new Dictionary<string, object>();

        datos.Add("idInst", estructDatos.idInstalacionDispositivo);
        datos.Add("idUsF", estructDatos.idUsuarioFacebook);
        datos.Add("instC", estructDatos.instalacionCreada);
        datos.Add("idPub", estructDatos.idPublico);
        datos.Add("idUs", estructDatos.nombre);
        datos.Add("idPais", estructDatos.idPais);
        datos.Add("nomPais", estructDatos.nombrePais);
        datos.Add("idLen", estructDatos.idLenguaje);
        datos.Add("totS", estructDatos.totalSumas);
        datos.Add("totR", estructDatos.totalRestas);
        datos.Add("totM", estructDatos.totalMultiplicaciones);
        datos.Add("totD", estructDatos.totalDivisiones);
        datos.Add("eval", estructDatos.evaluoJuego);
        datos.Add("clrPref", estructDatos.colorPreferido);
        datos.Add("clrB", estructDatos.colorBlancoHabilitado);
        datos.Add("clrN", estructDatos.colorNegroHabilitado);
        datos.Add("ctrl", estructDatos.tipoControl);
        datos.Add("ultPin", estructDatos.ultimoPin);
        datos.Add("evenIns", estructDatos.eventosInscrito);
        datos.Add("iNombre", estructDatos.iNombre);
        datos.Add("iApellido", estructDatos.iApellido);
        datos.Add("iEdad", estructDatos.iEdad);
        datos.Add("iGenero", estructDatos.iGenero);
        datos.Add("iEstablecimiento", estructDatos.iEstablecimiento);
        datos.Add("iGrado", estructDatos.iGrado);
        datos.Add("iSeccion", estructDatos.iSeccion);
        datos.Add("iCarnet", estructDatos.iCarnet);
        datos.Add("iClave", estructDatos.iClave);
        datos.Add("iTelefono", estructDatos.iTelefono);
        datos.Add("iCorreo", estructDatos.iCorreo);
        datos.Add("iEstado", estructDatos.iEstado);
        datos.Add("iDepartamento", estructDatos.iDepartamento);

        // MiniJSON writes the dictionary as one JSON object text; that whole text, not each field,
        // is then encrypted.
        string resultado = MiniJSON.Json.Serialize(datos);

        //la clave y los datos personales se guardan cifrados
        PlayerPrefs.SetString(keyDatos, new AES256().Encrypt(resultado));
        // Save writes the change to disk now instead of waiting for the app to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts from fixed defaults and overwrites only the fields whose keys are present, so a
    /// stored object lacking some key still loads, with that field keeping its default.
    /// </summary>
    public static EstructDatosApp getDatos()
    {
        EstructDatosApp estructDatos= new EstructDatosApp() ;
        // Defaults for an absent key, e.g. idPais -1, evaluoJuego 200 and tipoControl 1; the
        // totals and the i-prefixed fields are not set here and keep whatever EstructDatosApp
        // gives them.
        estructDatos.idInstalacionDispositivo = "";
        estructDatos.idUsuarioFacebook = "";
        estructDatos.instalacionCreada = false;
        estructDatos.idPublico = "";
        estructDatos.nombre = "";
        estructDatos.idPais = -1;
        estructDatos.nombrePais = "";
        estructDatos.idLenguaje = 0;
        estructDatos.evaluoJuego = 200;
        estructDatos.colorPreferido = 0;
        estructDatos.colorBlancoHabilitado = false;
        estructDatos.colorNegroHabilitado = false;
        estructDatos.tipoControl = 1;
        estructDatos.ultimoPin = "";
        estructDatos.eventosInscrito = "";

        // An absent key yields "", which skips all parsing and returns the defaults unchanged.
        string resultado =  PlayerPrefs.GetString(keyDatos, "");

        if (resultado != "")
        {
            //los datos guardados antes de cifrarlos son JSON sin cifrar
            if (!resultado.StartsWith("{"))
            {
                // Reads back what setDatos stored through AES256().Encrypt, so any change to how
                // AES256 is built affects both sides.
                resultado = new AES256().Decrypt(resultado);
            }
            // If the text is not a JSON object, the as-cast yields null and the first ContainsKey
            // below throws NullReferenceException.
            var datosDiccionario = MiniJSON.Json.Deserialize(resultado) as Dictionary<string, object>;

            if (datosDiccionario.ContainsKey("idInst"))
            {
                // Strings and booleans here use direct casts, which need the stored JSON value to
                // be exactly that type; a number in this slot would throw InvalidCastException.
                estructDatos.idInstalacionDispositivo = (string)datosDiccionario["idInst"];
            }

            if (datosDiccionario.ContainsKey("idUsF"))
            {
                estructDatos.idUsuarioFacebook = (string)datosDiccionario["idUsF"];
            }

            if (datosDiccionario.ContainsKey("instC"))
            {
                estructDatos.instalacionCreada = (bool)datosDiccionario["instC"];
            }

            if (datosDiccionario.ContainsKey("idPub"))
            {
                estructDatos.idPublico = (string)datosDiccionario["idPub"];
            }

            if (datosDiccionario.ContainsKey("idUs"))
            {
                estructDatos.nombre = (string)datosDiccionario["idUs"];
            }

            if (datosDiccionario.ContainsKey("idPais"))
            {
                // Numbers go through Convert.ToInt32 because MiniJSON returns JSON numbers as long
                // or double, not int; a double is rounded to even, e.g. 2.5 becomes 2 and 3.5
                // becomes 4.
                estructDatos.idPais = System.Convert.ToInt32(datosDiccionario["idPais"]);
            }

            if (datosDiccionario.ContainsKey("nomPais"))
            {
                // String fields read with ToString accept any non-null JSON value, e.g. a stored
                // number 5 comes back as "5".
                estructDatos.nombrePais = datosDiccionario["nomPais"].ToString();
            }

            if (datosDiccionario.ContainsKey("idLen"))
            {
                estructDatos.idLenguaje = System.Convert.ToInt32(datosDiccionario["idLen"]);
            }

            if (datosDiccionario.ContainsKey("totS"))
            {
                estructDatos.totalSumas = System.Convert.ToInt32(datosDiccionario["totS"]);
            }

            if (datosDiccionario.ContainsKey("totR"))
            {
                estructDatos.totalRestas = System.Convert.ToInt32(datosDiccionario["totR"]);
            }

            if (datosDiccionario.ContainsKey("totM"))
            {
                estructDatos.totalMultiplicaciones = System.Convert.ToInt32(datosDiccionario["totM"]);
            }

            if (datosDiccionario.ContainsKey("totD"))
            {
                estructDatos.totalDivisiones = System.Convert.ToInt32(datosDiccionario["totD"]);
            }

            if (datosDiccionario.ContainsKey("eval"))
            {
                estructDatos.evaluoJuego = System.Convert.ToInt32(datosDiccionario["eval"]);
            }

            if (datosDiccionario.ContainsKey("clrPref"))
            {
                estructDatos.colorPreferido = System.Convert.ToInt32(datosDiccionario["clrPref"]);
            }

            if (datosDiccionario.ContainsKey("clrB"))
            {
                estructDatos.colorBlancoHabilitado = (bool)datosDiccionario["clrB"];
            }

            if (datosDiccionario.ContainsKey("clrN"))
            {
                estructDatos.colorNegroHabilitado = (bool)datosDiccionario["clrN"];
            }

            if (datosDiccionario.ContainsKey("ctrl"))
            {
                estructDatos.tipoControl = System.Convert.ToInt32(datosDiccionario["ctrl"]);
            }

            if (datosDiccionario.ContainsKey("ultPin"))
            {
                estructDatos.ultimoPin = datosDiccionario["ultPin"].ToString();
            }

            if (datosDiccionario.ContainsKey("evenIns"))
            {
                estructDatos.eventosInscrito = datosDiccionario["evenIns"].ToString();
            }

            if (datosDiccionario.ContainsKey("iNombre"))
            {
                estructDatos.iNombre = datosDiccionario["iNombre"].ToString();
            }

            if (datosDiccionario.ContainsKey("iApellido"))
            {
                estructDatos.iApellido = datosDiccionario["iApellido"].ToString();
            }

            if (datosDiccionario.ContainsKey("iEdad"))
            {
                estructDatos.iEdad = datosDiccionario["iEdad"].ToString();
            }

            if (datosDiccionario.ContainsKey("iGenero"))
            {
                estructDatos.iGenero = datosDiccionario["iGenero"].ToString();
            }

            if (datosDiccionario.ContainsKey("iEstablecimiento"))
            {
                estructDatos.iEstablecimiento = datosDiccionario["iEstablecimiento"].ToString();
            }

            if (datosDiccionario.ContainsKey("iGrado"))
            {
                estructDatos.iGrado = datosDiccionario["iGrado"].ToString();
            }

            if (datosDiccionario.ContainsKey("iSeccion"))
            {
                estructDatos.iSeccion = datosDiccionario["iSeccion"].ToString();
            }

            if (datosDiccionario.ContainsKey("iCarnet"))
            {
                estructDatos.iCarnet = datosDiccionario["iCarnet"].ToString();
            }

            if (datosDiccionario.ContainsKey("iClave"))
            {
                estructDatos.iClave = datosDiccionario["iClave"].ToString();
            }

            if (datosDiccionario.ContainsKey("iTelefono"))
            {
                estructDatos.iTelefono = datosDiccionario["iTelefono"].ToString();
            }

            if (datosDiccionario.ContainsKey("iCorreo"))
            {
                estructDatos.iCorreo = datosDiccionario["iCorreo"].ToString();
            }

            if (datosDiccionario.ContainsKey("iEstado"))
            {
                estructDatos.iEstado = datosDiccionario["iEstado"].ToString();
            }

            if (datosDiccionario.ContainsKey("iDepartamento"))
            {
                estructDatos.iDepartamento = datosDiccionario["iDepartamento"].ToString();
            }

        }


        return estructDatos;
    }

    /// <summary>
    /// Replaces the whole saved list with the one given, so callers must pass every level, not just
    /// the changed one; an empty list stores "[]".
    /// </summary>
    public static void setDatosProgresionNiveles(List<EstructNivelProgresivoGuardado> listaEstructNiveles)
    {
        List<object> listaObejctDatosNiveles = new List<object>();
        // Each level becomes a three-field dictionary and the list serializes as a JSON array of
        // objects, e.g. one level gives [{"codigo":"A","dificultad":2,"puntuacion":1.5}].
        for (int i = 0; i < listaEstructNiveles.Count; i++)
        {
            Dictionary<string, object> datosNivel = new Dictionary<string, object>();

            datosNivel.Add("codigo", listaEstructNiveles[i].codigo);
            datosNivel.Add("dificultad", listaEstructNiveles[i].dificultad);
            // puntuacion is a float; getDatosProgresionNiveles reads it back through ToString and
            // float.Parse.
            datosNivel.Add("puntuacion", listaEstructNiveles[i].puntuacion);

            listaObejctDatosNiveles.Add(datosNivel);

        }

        string resultado = MiniJSON.Json.Serialize(listaObejctDatosNiveles);

        Debug.Log(resultado);

        // Unlike keyDatos, level data is stored as plain JSON without AES256.
        PlayerPrefs.SetString(keyDatosNiveles, resultado);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns an empty list when nothing is saved; otherwise one entry per array element, in
    /// stored order.
    /// </summary>
    public static List<EstructNivelProgresivoGuardado> getDatosProgresionNiveles()
    {
        List<EstructNivelProgresivoGuardado> listaEstructNiveles = new List<EstructNivelProgresivoGuardado>();

        string resultado = PlayerPrefs.GetString(keyDatosNiveles, "");

        if (resultado != "")
        {
            // If the text is not a JSON array, the as-cast gives null and Count throws
            // NullReferenceException.
            List<object> listaObejctDatosNiveles = MiniJSON.Json.Deserialize(resultado) as List<object>;

            for (int i = 0; i < listaObejctDatosNiveles.Count; i++)
            {
                var datosNivel = listaObejctDatosNiveles[i] as Dictionary<string, object>;

                EstructNivelProgresivoGuardado estructNivelGuardado = new EstructNivelProgresivoGuardado();

                // codigo and dificultad are required and a missing one throws
                // KeyNotFoundException, while a missing puntuacion falls back to 0 so such entries
                // still load.
                estructNivelGuardado.codigo = datosNivel["codigo"].ToString();
                estructNivelGuardado.dificultad = System.Convert.ToInt32(datosNivel["dificultad"]);

                if (datosNivel.ContainsKey("puntuacion"))
                {
                    // MiniJSON gives a double; ToString and float.Parse both use the current
                    // culture, e.g. 12.5 becomes "12.5" or "12,5" and parses back to 12.5 under
                    // that same culture.
                    estructNivelGuardado.puntuacion = float.Parse(datosNivel["puntuacion"].ToString());
                }else
                {
                    estructNivelGuardado.puntuacion = 0.0f;
                }


                listaEstructNiveles.Add(estructNivelGuardado);
            }

        }

        return listaEstructNiveles;
    }

    /// <summary>
    /// Same full-replace rule as the level list, with only codigo and puntuacion per event, stored
    /// as plain JSON.
    /// </summary>
    public static void setDatosEventosJugados(List<EstructEventoGuardado> listaEstructEventosGuardados)
    {
        List<object> listaObejctDatosEventos = new List<object>();
        for (int i = 0; i < listaEstructEventosGuardados.Count; i++)
        {
            Dictionary<string, object> datosEvento = new Dictionary<string, object>();

            datosEvento.Add("codigo", listaEstructEventosGuardados[i].codigo);
            datosEvento.Add("puntuacion", listaEstructEventosGuardados[i].puntuacion);

            listaObejctDatosEventos.Add(datosEvento);

        }

        string resultado = MiniJSON.Json.Serialize(listaObejctDatosEventos);

        Debug.Log(resultado);

        PlayerPrefs.SetString(keyDatosEventos, resultado);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Mirrors getDatosProgresionNiveles: an empty list when nothing is saved, codigo required,
    /// puntuacion defaulting to 0.
    /// </summary>
    public static List<EstructEventoGuardado> getDatosEventosGuardados()
    {
        List<EstructEventoGuardado> listaEstructEventosGuardados = new List<EstructEventoGuardado>();

        string resultado = PlayerPrefs.GetString(keyDatosEventos, "");

        if (resultado != "")
        {
            List<object> listaObejctDatoEventos = MiniJSON.Json.Deserialize(resultado) as List<object>;

            for (int i = 0; i < listaObejctDatoEventos.Count; i++)
            {
                var datoEvento = listaObejctDatoEventos[i] as Dictionary<string, object>;

                EstructEventoGuardado estructEventoGuardado = new EstructEventoGuardado();

                estructEventoGuardado.codigo = datoEvento["codigo"].ToString();

                if (datoEvento.ContainsKey("puntuacion"))
                {
                    estructEventoGuardado.puntuacion = float.Parse(datoEvento["puntuacion"].ToString()); 
                }
                else
                {
                    estructEventoGuardado.puntuacion = 0.0f;
                }
                

                listaEstructEventosGuardados.Add(estructEventoGuardado);
            }

        }

        return listaEstructEventosGuardados;
    }

    //--MODO INFINITO
    public static void setDatosModoInfinitoJugado(float puntuacion)
    {


        // Stored as text from float.ToString rather than with PlayerPrefs.SetFloat, so the reader
        // must parse it; the text follows the current culture's decimal separator.
        string datosInfinito = puntuacion.ToString();


        PlayerPrefs.SetString(keyDatosModoInfinito, datosInfinito);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns 0 when nothing is saved; otherwise parses the stored text, and text not in the
    /// current culture's number format throws FormatException.
    /// </summary>
    public static float getDatosModoInfinitoGuardado()
    {
        string resultado = PlayerPrefs.GetString(keyDatosModoInfinito, "");

        float datoModoInfinito = 0.0f;

        if (resultado != "")
        {
            datoModoInfinito = float.Parse(resultado);
        }
        return datoModoInfinito;
    }

}
