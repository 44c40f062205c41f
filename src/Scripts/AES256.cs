// PENDIENTE (issue 5): esqueleto
public class AES256 {
	public string Encrypt(string texto){ return texto; }
	public string Decrypt(string texto){ return texto; }
}
