// Sustituto de Unity Ads (UnityEngine.Advertisements), no la red de anuncios real: cada anuncio pedido se da por
// mostrado y terminado.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Debug.Log("Anuncio (sustituto): mostrado y terminado");
    }
}
