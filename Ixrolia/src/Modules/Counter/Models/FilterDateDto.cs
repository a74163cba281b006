/*
 * Carries one date filter entry: an id, first and last dates, and its text.
 */
using System;

namespace Ixrolia.Modules.Counter.Models
{
    public class FilterDateDto
    {
        public int Id { get; set; }

        public DateTime FirstDate { get; set; }

        public DateTime LastDate { get; set; }

        public string Text { get; set; }
    }
}
