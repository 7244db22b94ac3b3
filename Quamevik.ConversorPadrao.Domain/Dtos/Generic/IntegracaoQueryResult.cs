/*
 * Integration lookup result whose TipoIntegracao is set from a raw numeric code through
 * ConvertIntToEnum rather than read directly. The switch follows the declaration order of
 * TipoIntegracaoEnum, so 0 gives GlobalSearch, 3 gives STC and 9 gives Protrack.
 */
using Quamevik.ConversorPadrao.Domain.Enums;

namespace Quamevik.ConversorPadrao.Domain.Dtos.Generic
{
    public class IntegracaoQueryResult
    {
        public long CodInterno { get; set; }
        public long Unidade { get; set; }
        public string Apelido{ get; set; }
        public TipoIntegracaoEnum TipoIntegracao { get; set; }
        /// <summary>
        /// Any code outside 0 to 9, such as -1 or 10, falls to the default and yields
        /// SemIntegracao, the same result as 5. Adding or reordering a TipoIntegracaoEnum member
        /// requires updating these cases to match.
        /// </summary>
        public void ConvertIntToEnum(long value)
        {
            switch (value) 
            {
                case 0:
                    TipoIntegracao = TipoIntegracaoEnum.GlobalSearch;
                    break;
                case 1:
                    TipoIntegracao = TipoIntegracaoEnum.FullTrack;
                    break;
                case 2:
                    TipoIntegracao = TipoIntegracaoEnum.Gtrak;
                    break;
                case 3:
                    TipoIntegracao = TipoIntegracaoEnum.STC;
                    break;
                case 4:
                    TipoIntegracao = TipoIntegracaoEnum.SSX;
                    break;
                case 5:
                    TipoIntegracao = TipoIntegracaoEnum.SemIntegracao;
                    break;
                case 6:
                    TipoIntegracao = TipoIntegracaoEnum.Vanguarda;
                    break;
                case 7:
                    TipoIntegracao = TipoIntegracaoEnum.Sirius;
                    break;
                case 8:
                    TipoIntegracao = TipoIntegracaoEnum.RaioGPS;
                    break;
                case 9:
                    TipoIntegracao = TipoIntegracaoEnum.Protrack;
                    break;
                default:
                    TipoIntegracao = TipoIntegracaoEnum.SemIntegracao;
                    break;
            }
        }
    }
}
