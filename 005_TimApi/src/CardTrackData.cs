/*
 * Stores one magnetic track as text and as ASCII bytes. Track 2 data is normalized first: a
 * leading '?' or 'F' is removed, a trailing one is removed, and each 'D' becomes '='. Data for
 * other track numbers is kept as given.
 */
using System;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary> Holds the raw data from a magnetic card track. </summary>
    public class CardTrackData
    {
        public CardTrackData(int trackNum, string data)
        {
            if (trackNum == 2)
            {
                int start = 0;
                int end = data.Length;
                if (end > 0)
                {
                    char ch = data[0];
                    if ((ch == '?') || (ch == 'F'))
                    {
                        start++;
                    }
                }
                // A '?' or 'F' in the second-to-last position drops the last two characters, so
                // "12D3?X" becomes "12=3"; otherwise a final '?' or 'F' alone is removed, so
                // "F123D45?" becomes "123=45".
                if ((end > 1) && ((data[end - 2] == '?') || (data[end - 2] == 'F')))
                {
                    end -= 2;
                }
                else if (end > 0)
                {
                    char ch = data[end - 1];
                    if ((ch == '?') || (ch == 'F'))
                    {
                        end--;
                    }
                }
                data = data.Substring(start, end - start).Replace('D', '=');
            }
            TrackNum = trackNum;
            TrackDataString = data;
            // Characters outside ASCII become '?' in the bytes.
            TrackData = Encoding.ASCII.GetBytes(data);
        }



        public byte[] TrackData { get; private set; }

        public string TrackDataString { get; private set; }

        public int TrackNum { get; private set; }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("CardTrackData(");
            builder.Append("trackNum=");
            builder.Append(TrackNum);
            builder.Append(" trackData=").Append(ConversionHelper.QuotedOrNull(TrackDataString));
            builder.Append(")");
            return builder.ToString();
        }
    }
}
