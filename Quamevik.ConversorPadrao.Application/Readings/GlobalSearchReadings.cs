/*
 * Reads every client, vehicle and tracker record from three paged web services, asking for 1000
 * records per page and appending each page to one list until a short page shows the end. The three
 * methods share the static service clients and the static page, page-size and retry counters, and
 * each method resets those counters on entry. A page that keeps failing is retried up to nine
 * times in a row before the read is aborted. Any error reaches the caller wrapped in a message
 * that names the record type.
 */
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.WsClienteTelvoTra;
using Quamevik.ConversorPadrao.Application.WsRastreadorTelvoTra;
using Quamevik.ConversorPadrao.Application.WsVeiculoTelvoTra;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Readings
{
    public class GlobalSearchReadings
    {
        /// <summary>
        /// Service clients are created once for the class and reused by every call.
        /// </summary>
        static private WSCliente wsClientes = new WSCliente();
        static private WSVeiculo wsVeiculos = new WSVeiculo();
        static private WSRastreador wsRastreadores = new WSRastreador();

        /// <summary>
        /// Paging and retry state is shared by all three methods; each method sets attempts to 10,
        /// pageNumber to 1 and recordsQuantity to 1000 before its loop starts.
        /// </summary>
        static private int pageNumber = 0;
        static private int recordsQuantity = 0;
        static private int attempts = 0;

        public static List<Cliente> GetClientsGlobalSearch()
        {
            var clientsList = new List<Cliente>();
            attempts = 10;
            pageNumber = 1;
            recordsQuantity = 1000;

            try
            {
                while (true)
                {
                    try
                    {
                        // Credentials and company are read from the accessor on every request,
                        // retries included.
                        clientsList.AddRange(wsClientes.ListaClientePaginada("", "", pageNumber, recordsQuantity, GlobalSearchAccessor.GetUsuarioGlobalSearch(), GlobalSearchAccessor.GetSenhaGlobalSearch(), GlobalSearchAccessor.GetEmpresaGlobalSearch()));
                        // Setting attempts to 1 marks the page as received, and that is the only
                        // way the advance check below becomes true, since failures leave attempts
                        // between 2 and 9.
                        attempts = 1;
                    }
                    catch (Exception ex)
                    {
                        attempts--;

                        // Counting down from 10, the ninth consecutive failure on the same page
                        // brings attempts to 1 and ends the read; the new exception carries only
                        // the message text.
                        if (attempts == 1)
                        {
                            throw new Exception(ex.Message);
                        }
                    }

                    if (attempts <= 1)
                    {
                        pageNumber += 1;
                        // The next page gets its own attempts again.
                        attempts = 10;

                        // Stops once fewer records have arrived than the full pages so far would
                        // hold. A full first page gives 1000 against 1000 and continues; a second
                        // page of 300 gives 1300 against 2000 and breaks. When the total is an
                        // exact multiple of 1000, one more empty page is fetched before stopping.
                        if (clientsList.Count() < (pageNumber - 1) * recordsQuantity)
                        {
                            break;
                        }
                    }
                }

                return clientsList;
            }
            catch (Exception e)
            {
                // This also catches the rethrow from the retry limit, so the prefix is added to
                // every failure.
                throw new Exception("Erro ao realizar leitura de Clientes na API Global Search!\r\n" + e.Message);
            }
        }

        public static List<Veiculo> GetVehiclesGlobalSearch()
        {
            var vehiclesList = new List<Veiculo>();
            attempts = 10;
            pageNumber = 1;
            recordsQuantity = 1000;

            try
            {
                while (true)
                {
                    try
                    {
                        // Uses the same paging, retry and stop scheme as for clients, applied to
                        // the vehicle service.
                        vehiclesList.AddRange(wsVeiculos.ListaVeiculoPaginada("", "", pageNumber, recordsQuantity, GlobalSearchAccessor.GetUsuarioGlobalSearch(), GlobalSearchAccessor.GetSenhaGlobalSearch(), GlobalSearchAccessor.GetEmpresaGlobalSearch()));
                        attempts = 1;
                    }
                    catch (Exception ex)
                    {
                        attempts--;
                        if (attempts == 1)
                        {
                            throw new Exception(ex.Message);
                        }
                    }

                    if (attempts <= 1)
                    {
                        pageNumber += 1;
                        // The next page gets its own attempts again.
                        attempts = 10;
                        if (vehiclesList.Count() < (pageNumber - 1) * recordsQuantity)
                        {
                            break;
                        }
                    }
                }

                return vehiclesList;
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar leitura de Veículos na API Global Search!\r\n" + e.Message);
            }
        }

        public static List<Rastreador> GetTrackersGlobalSearch()
        {
            var trackersList = new List<Rastreador>();
            attempts = 10;
            pageNumber = 1;
            recordsQuantity = 1000;

            try
            {
                while (true)
                {
                    try
                    {
                        // Uses the same scheme as the other two readers; this service takes 0
                        // rather than an empty string as its second argument.
                        trackersList.AddRange(wsRastreadores.ListaRastreadorPaginada("", 0, pageNumber, recordsQuantity, GlobalSearchAccessor.GetUsuarioGlobalSearch(), GlobalSearchAccessor.GetSenhaGlobalSearch(), GlobalSearchAccessor.GetEmpresaGlobalSearch()));
                        attempts = 1;
                    }
                    catch (Exception ex)
                    {
                        attempts--;
                        if (attempts == 1)
                        {
                            throw new Exception(ex.Message);
                        }
                    }

                    if (attempts <= 1)
                    {
                        pageNumber += 1;
                        // The next page gets its own attempts again.
                        attempts = 10;

                        if (trackersList.Count() < (pageNumber - 1) * recordsQuantity)
                        {
                            break;
                        }
                    }
                }

                return trackersList;
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar leitura de Rastreadores na API Global Search!\r\n" + e.Message);
            }
        }
    }
}
