/*
 * Declares one asynchronous call returning the list of reports in a ServiceResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Modules.Reports.Models;

namespace Ixrolia.Modules.Reports
{
	public interface IReportsService
	{
		Task<ServiceResult<List<ReportDto>>> GetReports();
	}
}
