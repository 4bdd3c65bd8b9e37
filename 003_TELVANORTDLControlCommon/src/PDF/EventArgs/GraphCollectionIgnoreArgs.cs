/*
 * Start index and length that describe a span of the graph data.
 */
using System;

namespace TELVANOR.TDLControl.Common.PDF.EventArgs
{
    public class GraphCollectionIgnoreArgs
    {
        private int startIndex;
        private int indexLength;

        /// <summary>
        /// PDFReportService fills this from the report data's StartIndex and SampleNumber and hands
        /// it to chart reading and graph drawing.
        /// </summary>
        public GraphCollectionIgnoreArgs(int argStartIndex, int argIndexLength)
        {
            StartIndex = argStartIndex;
            IndexLength = argIndexLength;
        }

        public int StartIndex { get => startIndex; set => startIndex = value; }
        public int IndexLength { get => indexLength; set => indexLength = value; }
    }
}
