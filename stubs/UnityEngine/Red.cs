// Sustituto de Unity (no es Unity): WWW y WWWForm con una petición HTTP real por HttpClient (POST con los campos del
// formulario, o GET). Una corrutina que espera un WWW sigue en el cuadro siguiente a la respuesta: el motor espera la
// respuesta al pasar por ella, así que el tiempo del juego no avanza mientras tanto.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
        public void AddField(string nombre, string valor) => campos.Add(new KeyValuePair<string, string>(nombre, valor ?? ""));
        public void AddField(string nombre, int valor) => AddField(nombre, valor.ToString());
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        public static TimeSpan tiempoMaximo = TimeSpan.FromSeconds(20);
        readonly Task tarea;
        byte[] cuerpo = Array.Empty<byte>();
        string fallo;
        public string url { get; }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm formulario)
        {
            this.url = url;
            tarea = Pedir(formulario);
        }

        async Task Pedir(WWWForm formulario)
        {
            try
            {
                HttpResponseMessage r = formulario == null
                    ? await cliente.GetAsync(url).ConfigureAwait(false)
                    : await cliente.PostAsync(url, new FormUrlEncodedContent(formulario.campos)).ConfigureAwait(false);
                cuerpo = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!r.IsSuccessStatusCode) fallo = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception ex) { fallo = ex is TaskCanceledException ? "Request timeout" : ex.Message; }
        }

        internal override void Esperar()
        {
            if (!tarea.IsCompleted) tarea.Wait(tiempoMaximo);
        }

        public bool isDone => tarea.IsCompleted;
        public override bool keepWaiting => !isDone;
        public string error => isDone ? fallo : null;
        public byte[] bytes => isDone ? cuerpo : Array.Empty<byte>();
        public string text => isDone ? Encoding.UTF8.GetString(cuerpo) : "";
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (isDone) t.LoadImage(cuerpo);
                return t;
            }
        }
        public void LoadImageIntoTexture(Texture2D t) { if (isDone) t.LoadImage(cuerpo); }
        public void Dispose() { }
    }
}
