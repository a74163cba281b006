/*
 * Bundles year options and category options for filtering; both lists stay null until assigned.
 */
using Ixrolia.Entities;
using System.Collections.Generic;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class FilterDto
    {
        public List<KeyValueDto> Years { get; set; }
        public List<CategoryFilterDto> Categories { get; set; }
    }
}
