using System;
using System.Security.Cryptography;
using System.Text;

// Cifrado AES-256 (CBC, PKCS7) de los datos que se intercambian con el servidor del juego.
// El texto cifrado va en Base64: el vector de inicio (16 bytes, nuevo en cada mensaje) y luego los datos cifrados.
public class AES256 {
	private static readonly byte[] llave = Encoding.ASCII.GetBytes ("NeuroRacer-ApiMovil-Llave-AES256");

	public string Encrypt(string texto){
		using (Aes aes = Aes.Create ()) {
			aes.Key = llave;
			aes.GenerateIV ();
			byte[] datos = Encoding.UTF8.GetBytes (texto);
			byte[] cifrado = aes.EncryptCbc (datos, aes.IV);
			byte[] resultado = new byte[aes.IV.Length + cifrado.Length];
			Buffer.BlockCopy (aes.IV, 0, resultado, 0, aes.IV.Length);
			Buffer.BlockCopy (cifrado, 0, resultado, aes.IV.Length, cifrado.Length);
			return Convert.ToBase64String (resultado);
		}
	}

	public string Decrypt(string texto){
		byte[] datos = Convert.FromBase64String (texto);
		using (Aes aes = Aes.Create ()) {
			aes.Key = llave;
			byte[] iv = new byte[16];
			Buffer.BlockCopy (datos, 0, iv, 0, iv.Length);
			byte[] descifrado = aes.DecryptCbc (new ReadOnlySpan<byte> (datos, iv.Length, datos.Length - iv.Length), iv);
			return Encoding.UTF8.GetString (descifrado);
		}
	}
}
