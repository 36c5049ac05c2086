namespace Priretia.Entities.Storage
{
    /// <summary>
    /// Locates one stored datagram within its file.
    /// </summary>
    public class DatagramIndexEntity
    {
        /// <summary>
        /// ulong allows positions beyond 2 GB, while DataOffset and DataSize are int and so limited
        /// to int range.
        /// </summary>
        private ulong _position; // position in file where the datagram starts
        private int _dataOffset; // offset into the serialized data where the content of the datagram starts
        private int _dataSize; // size of the datagram
        private bool _isCorrupt; // is this data item corrupt?
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private byte[] _rawIndex;

        public byte[] RawIndex
        {
            get { return _rawIndex; }
            set { _rawIndex = value; }
        }

        public bool IsCorrupt
        {
            get { return _isCorrupt; }
            set { _isCorrupt = value; }
        }

        public int DataSize
        {
            get { return _dataSize; }
            set { _dataSize = value; }
        }

        public int DataOffset
        {
            get { return _dataOffset; }
            set { _dataOffset = value; }
        }

        public ulong Position
        {
            get { return _position; }
            set { _position = value; }
        }
    }
}
