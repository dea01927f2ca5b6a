using System;

using System.Collections.Generic;

using System.Linq;



using ECR_API.Exceptions;

namespace ECR_API.Message
{
    /// <summary>
    /// Collects received bytes and splits them into framed messages. Subclasses define where a
    /// message ends and how its frame is removed.
    /// </summary>
    public abstract class P2EMessageDecomposer
    {
        #region Buffer

        /// <summary>
        /// List containing data appended to <c>Aggregate</c> feature, 
        /// that has not yet been processed (decomposed) to a full 
        /// <c>P2EMessage</c> object and ready for treatment.
        /// </summary>
        protected List<byte> Buffer 
        {
            get { return buffer; }
        }

        private List<byte> buffer = new List<byte>();

        #endregion

        #region Lock objects

        private volatile object aggregationLock = new object();

        #endregion

        #region State properties

        /// <summary>
        /// Gets whether the buffer is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { if(this.buffer != null) return this.buffer.Count == 0; else throw new P2EDecompositionException("Decomposer invalid state.");}
        }

        #endregion

        #region Decomposition methods

        /// <summary>
        /// Takes the first complete message out of the buffer and decomposes it.
        /// </summary>
        /// <returns>Decomposed message.</returns>
        /// <exception cref="P2EDecompositionException">if there is no complete message or decomposition failed.</exception>
        public byte[] Decompose()
        {
            try
            {
                // The search always starts at index 0, so messages come out in arrival order, one
                // per call.
                int endIndex = FindEndIndex(this.buffer.ToArray());

                if (endIndex < 0)
                    throw new P2EDecompositionException("No complete messages in the buffer.");

                // endIndex is inclusive, so an endIndex of 9 takes 10 bytes. The remaining bytes
                // stay for later calls.
                byte[] message = buffer.Take(endIndex + 1).ToArray();

                // The message is removed before ExecuteDecompose runs, so if decoding fails that
                // message is not offered again.
                buffer = new List<byte>(buffer.Skip(endIndex + 1));

                return ExecuteDecompose(message);
            }
            catch (P2EDecompositionException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped, so callers only need to handle
                // P2EDecompositionException.
                throw new P2EDecompositionException("Unknown error occured during composition", e);
            }
        }

        /// <summary>
        /// Decomposes a framed message.
        /// </summary>
        /// <param name="message">Bytes from the start of the buffer up to the index
        /// returned by <see cref="FindEndIndex(byte[], int)"/> i.e. last byte of
        /// the message.</param>
        /// <returns>Decomposed message.</returns>
        protected abstract byte[] ExecuteDecompose(byte[] message);

        /// <summary>
        /// Executes an action on bytes received from the external device before they are aggregated.
        /// </summary>
        /// <remarks>Default implementation of this function does nothing.</remarks>
        protected virtual void PreAggregationAction(byte[] part)
        {
        }

        /// <summary>
        /// Adds received bytes to the buffer.
        /// </summary>
        /// <param name="part">Received bytes.</param>
        /// <returns>Mask indicating whether end of incomming messages have been reached.</returns>
        public uint Aggregate(byte[] part)
        {
            lock (aggregationLock)
            {
                // This runs on the raw part before it joins the buffer.
                PreAggregationAction(part);

                buffer.AddRange(part);

                // The subclass computes the mask after the part has been appended.
                return EndReached();
            }
        }

        /// <summary>
        /// Checks whether the end of incoming messages has been reached.
        /// </summary>
        protected abstract uint EndReached();

        #endregion

        #region Message framing methods

        /// <summary>
        /// Finds the index of the last byte of the first complete message.
        /// </summary>
        /// <param name="buffer">Buffer to search.</param>
        /// <param name="startIndex">Index to start the search at.</param>
        /// <returns>Index of the last byte of the message or a negative number if none was found.</returns>
        protected abstract int FindEndIndex(byte[] buffer, int startIndex);

        protected int FindEndIndex(byte[] buffer) { return FindEndIndex(buffer, 0); }

        #endregion

        #region Public methods

        /// <summary>
        /// Clears the buffer.
        /// </summary>
        public virtual void Reset()
        {
            // This also discards the bytes of a partly received message.
            this.Buffer.Clear();
        }

        #endregion
    }
}
