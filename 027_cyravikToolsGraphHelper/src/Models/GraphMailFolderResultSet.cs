/*
 * Pairs a folder's total message count with the fetched messages, which may be fewer.
 */
using System.Collections.Generic;

namespace cyravik.Tools.GraphHelper.Models
{
    public class GraphMailFolderResultSet
    {
        public int TotalItemCount { get; set; }
        public List<GraphMailElement> Elements { get; set; }
    }
}
