/*
 * Cleans a user-entered name against a list of blocked terms read from a text asset; instancia is
 * whichever instance ran Awake last.
 */
using UnityEngine;

public class RevisionLenguajeOfensivo : MonoBehaviour
{
    public static RevisionLenguajeOfensivo instancia;

    public TextAsset textoTerminosBloquear;

    string[] arrSimbolosProhibidos=new string[] {"/","=",";","'","(",")"};
    string reemplazo="**";

    void Awake()
    {
        instancia=this;
    }

	void Start ()
    {
        
    }
    
    void Update ()
    {
        
    }

    /// <summary>
    /// Upper-cases the name and removes the listed symbols. Every non-blank line of the term list,
    /// trimmed and upper-cased, is then replaced by two asterisks. The result is cut to maxLongitud
    /// when that is positive, and becomes PLAYER if nothing is left. For example, "a=b" becomes
    /// "AB", and "==" becomes "PLAYER".
    /// </summary>
    public string revisarLenguaje(string nombre, int maxLongitud=-1)
    {
        string fullText = textoTerminosBloquear.text;

        string[] arrPalabrasBloqueadas=fullText.Split('\n');

        nombre=nombre.ToUpper();
        
        string nuevoNombre=nombre;

        //Se eliminan caracteres de consulta
        for(int i=0;i<arrSimbolosProhibidos.Length;i++)
        {
            nuevoNombre=nuevoNombre.Replace(arrSimbolosProhibidos[i], string.Empty);
        }

        //Se reemplazan términos ofensivos
        for(int i=0;i<arrPalabrasBloqueadas.Length;i++)
        {
            arrPalabrasBloqueadas[i]=arrPalabrasBloqueadas[i].Trim();

            if(arrPalabrasBloqueadas[i]!=string.Empty)
            {                
                nuevoNombre=nuevoNombre.Replace(arrPalabrasBloqueadas[i].ToUpper(), reemplazo);
            }
        }

        // Truncation happens after replacement, so a cut can split a "**" marker.
        if(maxLongitud>0 && nuevoNombre.Length>maxLongitud)
        {
            nuevoNombre=nuevoNombre.Substring(0, maxLongitud);
        }

        if(nuevoNombre==string.Empty)
        {
            nuevoNombre="PLAYER";
        }

        return nuevoNombre;
    }
}
