// PENDIENTE (issue 6): esqueleto
namespace UnityEngine.Purchasing
{
    public interface IStoreListener { }
}
