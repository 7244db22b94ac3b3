/*
 * Integration types numbered 0 to 9; IntegracaoQueryResult.ConvertIntToEnum relies on this exact
 * order.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum TipoIntegracaoEnum
    {    
        GlobalSearch,
        FullTrack,
        Gtrak,
        STC,
        SSX,
        SemIntegracao,
        Vanguarda,
        Sirius,
        RaioGPS,
        Protrack
    }
}
