/*
 * Supplies the three Global Search web service addresses through one shared instance,
 * Settings.Default. Each property reads its appSettings key on every access and falls back to a
 * fixed address when that key is missing; no address is kept in a field.
 */
using System.Configuration;

namespace Quamevik.ConversorPadrao.Application.Properties
{
    /// <summary>
    /// Endereços dos serviços web do Global Search; o appSettings do programa pode trocá-los.
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string Quamevik_ConversorPadrao_Application_WsClienteTelvoTra_WSCliente =>
            ConfigurationManager.AppSettings["UrlWSCliente"] ?? "https://ws.globalsearch.example/WSCliente.asmx";

        public string Quamevik_ConversorPadrao_Application_WsVeiculoTelvoTra_WSVeiculo =>
            ConfigurationManager.AppSettings["UrlWSVeiculo"] ?? "https://ws.globalsearch.example/WSVeiculo.asmx";

        public string Quamevik_ConversorPadrao_Application_WsRastreadorTelvoTra_WSRastreador =>
            ConfigurationManager.AppSettings["UrlWSRastreador"] ?? "https://ws.globalsearch.example/WSRastreador.asmx";
    }
}
