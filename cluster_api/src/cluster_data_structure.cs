namespace cluster_api
{
    /// <summary>One variant of a cluster: its heading, the text it is matched on, and the records holding it.</summary>
    public struct cluster_data_structure
    {
        public string Label;
        public string MatchLabel;
        public int StringLength;
        /// <summary>Occurrences of the heading, as text.</summary>
        public string ClusterCount;
        /// <summary>Comma-separated record numbers (from 1).</summary>
        public string rec_ids;
    }
}
