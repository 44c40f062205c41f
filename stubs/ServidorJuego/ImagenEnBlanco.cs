// Parte del sustituto del servidor del juego: las imágenes de los patrocinadores son PNG en blanco del tamaño pedido.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

public static class ImagenEnBlanco
{
    public static byte[] png(int ancho, int alto)
    {
        byte[] filas = new byte[(ancho * 3 + 1) * alto];
        for (int i = 0; i < filas.Length; i++)
            filas[i] = i % (ancho * 3 + 1) == 0 ? (byte)0 : (byte)255;
        MemoryStream comprimido = new MemoryStream();
        using (ZLibStream z = new ZLibStream(comprimido, CompressionLevel.Optimal, true))
            z.Write(filas, 0, filas.Length);

        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
        byte[] cabecera = new byte[13];
        escribirEntero(cabecera, 0, ancho);
        escribirEntero(cabecera, 4, alto);
        cabecera[8] = 8; // bits por canal
        cabecera[9] = 2; // RGB
        trozo(png, "IHDR", cabecera);
        trozo(png, "IDAT", comprimido.ToArray());
        trozo(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void trozo(Stream salida, string tipo, byte[] datos)
    {
        byte[] b = new byte[12 + datos.Length];
        escribirEntero(b, 0, datos.Length);
        Encoding.ASCII.GetBytes(tipo, 0, 4, b, 4);
        Buffer.BlockCopy(datos, 0, b, 8, datos.Length);
        uint crc = 0xFFFFFFFF;
        for (int i = 4; i < 8 + datos.Length; i++)
        {
            crc ^= b[i];
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        escribirEntero(b, 8 + datos.Length, (int)~crc);
        salida.Write(b, 0, b.Length);
    }

    static void escribirEntero(byte[] b, int posicion, int valor)
    {
        b[posicion] = (byte)(valor >> 24);
        b[posicion + 1] = (byte)(valor >> 16);
        b[posicion + 2] = (byte)(valor >> 8);
        b[posicion + 3] = (byte)valor;
    }
}
