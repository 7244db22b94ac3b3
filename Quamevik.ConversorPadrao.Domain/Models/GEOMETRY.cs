namespace Quamevik.ConversorPadrao.Domain.Models
{
    /// <summary>
    /// Pega o Endereço em Latitude e Longitude.
    /// </summary>
    public class Geometry
    {
        /// <summary>
        /// Latitude do Endereço
        /// </summary>
        public double latitude;

        /// <summary>
        /// Longitude do Endereço
        /// </summary>
        public double longitude;
    }
}
