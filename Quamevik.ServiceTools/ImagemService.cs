using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace Quamevik.ServiceTools
{
    /// <summary>
    /// Classe para tratamento de imagens baseadas em Byte[] convertidas de tabela Fox.
    /// </summary>
    public static class Imagem
    {
        /// <summary>
        /// Bloco identificador do header de arquivos EMF.
        /// </summary>
        private const string EMF_ID_BLOCK = "EMF";

        /// <summary>
        /// Adiciona os caracteres de identificação de um bitmap para os bytes da imagem.
        /// </summary>
        /// <param name="value">Imagem em bytes.</param>
        /// <returns>Byte[] com cabeçalho de bitmap adicionado.</returns>
        private static byte[] AdicionarCabecalhoBitmap(byte[] value) =>
            new byte[] { 0x42, 0x4D, 0x8e, 0x4d, 0, 0, 0, 0, 0, 0, 0x36, 0, 0, 0 }
                .Concat(value)
                .ToArray();

        /// <summary>
        /// Obtem uma stream de Bitmap baseada na imagem informada em Byte[] válido.
        /// </summary>
        private static MemoryStream ObterStreamBMP(byte[] value)
        {
            try
            {
                var stream = new System.IO.MemoryStream(AdicionarCabecalhoBitmap(value));
                stream.Flush();

                using (var bitmap = new Bitmap(stream))
                    return bitmap != null ? stream : null;
            }
            catch (ArgumentException)
            {
                throw new InvalidBitmapFormatException();
            }
        }

        /// <summary>
        /// Obtem um Byte[] em formato de imagem a partir de um arquivo EMF.
        /// </summary>
        private static byte[] GetEMFImageBytes(byte[] value)
        {
            int byteOffset = 0;

            bool emf = System.Text.Encoding.ASCII.GetString(value)
                .Substring(0, Math.Min(300, value.Length))
                .IndexOf(EMF_ID_BLOCK) > 0;

            if (emf) 
            { 
                byteOffset = 8; 
            };
            var ms = new MemoryStream();
            ms.Write(value, byteOffset, value.Length - byteOffset);
            var valueConverted = ms.ToArray();
            ms.Close();
            ms.Dispose();

            return valueConverted;
        }

        /// <summary>
        /// Obtem uma stream de Bitmap ou Metafile baseada no Byte[] informado.
        /// </summary>
        public static MemoryStream ObterStream(byte[] value)
        {
            try
            {
                if (IsEMFFile(value))
                {
                    return new MemoryStream(GetEMFImageBytes(value));
                }
                else
                {
                    return ObterStreamBMP(value);
                }
            }
            catch (ArgumentException)
            {
                throw new InvalidImageFormatException();
            }
        }

        /// <summary>
        /// Verifica se a imagem é do tipo EMF.
        /// </summary>
        private static bool IsEMFFile(byte[] value)
        {
            return System.Text.Encoding.ASCII.GetString(value).Substring(0, Math.Min(300, value.Length)).IndexOf(EMF_ID_BLOCK) > 0;
        }

        /// <summary>
        /// Método responsável por obter um bitmap a partir de um Byte[] armazenado baseado no Stream.
        /// </summary>
        /// <param name="value">Valor armazenado.</param>
        /// <returns>Imagem convertida em Bitmap</returns>
        [Obsolete("O ObterBitmap está obsoleto, use o ObterImage em seu lugar.")]
        public static Bitmap ObterBitmap(byte[] value)
        {
            try
            {
                if (value == null || value.Length == 0)
                {
                    return null;
                }

                var stream = ObterStreamBMP(value);

                return new Bitmap(stream);
            }
            catch (ArgumentException)
            {
                throw new InvalidBitmapFormatException();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Tenta obter uma imagem de um valor em bytes.
        /// </summary>
        public static Image ObterImage(byte[] value)
        {
            try
            {
                if (value == null || value.Length == 0)
                {
                    return null;
                }

                return IsEMFFile(value) ? new Metafile(ObterStream(value)) : new Bitmap(ObterStream(value));
            }
            catch (ArgumentException)
            {
                throw new InvalidImageFormatException();
            }
            catch (Exception)
            {
                throw new InvalidBitmapFormatException();
            }
        }

        /// <summary>
        /// Converte uma imagem bitmap em um Base64 baseado em Byte[].
        /// </summary>
        public static string ObterBase64(byte[] value)
        {
            try
            {
                if (value == null || value.Length == 0)
                {
                    return string.Empty;
                }

                var array = AdicionarCabecalhoBitmap(value);

                var svalue = System.Convert.ToBase64String(array);

                return !ValidaConversao(value) ? string.Empty : svalue;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Tenta validar se é possível converter o byte[] para imagem.
        /// </summary>
        public static bool ValidaConversao(byte[] value)
        {
            try
            {
                using (var imagem = ObterImage(value))
                    return imagem != null;
            }
            catch (Exception ex) when (ex is InvalidImageFormatException || ex is InvalidBitmapFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Salva em um diretório especificado, a imagem contida no Byte[] informado.
        /// </summary>
        /// <param name="path">Diretório para salvar a imagem.</param>
        /// <param name="fileNameWithoutExtension">Nome da imagem sem extensão.</param>
        public static void SalvarImagem(byte[] value, string path, string fileNameWithoutExtension)
        {
            if (value == null || value.Length == 0)
            {
                return;
            }

            if (IsEMFFile(value))
            {
                using (var stream = ObterStream(value))
                using (var image = new Metafile(stream))
                    image.Save(Path.Combine(path, fileNameWithoutExtension + ".jpg"), ImageFormat.Jpeg);
            }
            else
            {
                using (var stream = ObterStream(value))
                using (var image = new Bitmap(stream))
                    image.Save(Path.Combine(path, fileNameWithoutExtension + ".bmp"));
            }
        }
    }

    internal class InvalidBitmapFormatException : Exception
    {
        public InvalidBitmapFormatException()
            : base("A coversão do valor informado não resultou em uma imagem no formato Bitmap válida.")
        { }
    }

    internal class InvalidImageFormatException : Exception
    {
        public InvalidImageFormatException()
            : base("A coversão do valor informado não resultou em uma imagem válida.")
        { }
    }
}
