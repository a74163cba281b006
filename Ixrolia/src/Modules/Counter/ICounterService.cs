/*
 * Contract for meter data. It returns a counter info object plus two kinds of chart built on
 * Entities.ChartSource.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Counter.Models;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Counter
{
    public interface ICounterService
    {
        Task<ServiceResult<CounterInfo>> GetCounterInfo();

        /// <summary>
        /// The summary chart covers a span given as a month count, whereas GetChartByType takes an
        /// explicit first and last date and a CounterChartType.
        /// </summary>
        Task<ServiceResult<Entities.ChartSource>> GetSummaryChart(string apartmentExternalId, int monthRange);

        Task<ServiceResult<Entities.ChartSource>> GetChartByType(CounterChartType type, string apartmentExternalId, System.DateTime firstDate, System.DateTime lastDate);
    }
}
