/*
 * Keeps the most recent points of a series in a fixed-size ring buffer that ZedGraph can read as a
 * point list while other threads add to it. The head index marks the newest point and the tail
 * index marks the oldest, with -1 meaning empty; when the buffer is full, each add advances the
 * tail and overwrites the oldest point. Index 0 of the indexer is the oldest point. One lock
 * object guards all index arithmetic.
 */
using System;
using ZedGraph;

namespace ZENVAREL.Visualizers {
    internal class ThreadSafePointPairList : IPointList, ICloneable, IPointListEdit {
        private PointPair[] _mBuffer;

        private int _headIdx;
        private int _tailIdx;

        private readonly object m_oLock = new object();

        public ThreadSafePointPairList(int capacity) {
            _mBuffer = new PointPair[capacity];
            // Both indices at -1 mark an empty list; the first add sets both to 0.
            _headIdx = _tailIdx = -1;
        }

        public ThreadSafePointPairList(IPointList rhs) {
            _mBuffer = new PointPair[rhs.Count];
            for (int i = 0; i < rhs.Count; i++) {
                _mBuffer[i] = new PointPair(rhs[i]);
            }
            // The copy is packed from slot 0, so the tail is 0 and the head is the last slot; for
            // an empty source the head is -1, which Count treats as empty.
            _headIdx = rhs.Count - 1;
            _tailIdx = 0;
        }

        public PointPair this[int index] {
            get {
                lock (m_oLock) {
                    if (index >= Count || index < 0) throw new ArgumentOutOfRangeException();
                    // Indices are offsets from the oldest point and wrap once past the end, e.g.
                    // with capacity 4 and tail 3, index 2 maps to slot 1.
                    index = _tailIdx + index;
                    if (index >= _mBuffer.Length) index -= _mBuffer.Length;
                    return _mBuffer[index];
                }
            }
            set {
                lock (m_oLock) {
                    if (index >= Count || index < 0) throw new ArgumentOutOfRangeException();
                    index = _tailIdx + index;
                    if (index >= _mBuffer.Length) index -= _mBuffer.Length;
                    _mBuffer[index] = value;
                }
            }
        }

        public int Count {
            get {
                lock (m_oLock) {
                    if (_headIdx == -1) return 0;
                    // If the head has wrapped below the tail, the count spans the end of the
                    // array, e.g. capacity 4, tail 1, head 0 gives 4 - 1 + 0 + 1 = 4.
                    return _headIdx > _tailIdx ? _headIdx - _tailIdx + 1 : (_tailIdx > _headIdx ? _mBuffer.Length - _tailIdx + _headIdx + 1 : 1);
                }
            }
        }

        public void Add(PointPair point) {
            lock (m_oLock) {
                _mBuffer[GetNextIndex()] = point;
            }
        }

        public void Add(double x, double y, double z, object tag) {
            lock (m_oLock) {
                GetNextIndex();
                _mBuffer[_headIdx] = new PointPair(x, y, z, tag);
            }
        }

        public void Add(double x, double y) {
            Add(x, y, double.MaxValue, null);
        }

        public void Clear() {
            lock (m_oLock) {
                _headIdx = _tailIdx = -1;
            }
        }

        public object Clone() {
            lock (m_oLock) {
                return new RollingPointPairList(this);
            }
        }

        public void RemoveAt(int index) {
            throw new NotSupportedException();
        }

        private int GetNextIndex() {
            if (_headIdx == -1) {
                _tailIdx = _headIdx = 0;
            }
            else {
                ++_headIdx;
                if (_headIdx == _mBuffer.Length) {
                    _headIdx = 0;
                }
                // When the head catches up with the tail the buffer is full, so the tail moves on
                // and the oldest point is overwritten.
                if (_headIdx == _tailIdx) {
                    ++_tailIdx;
                    if (_tailIdx == _mBuffer.Length) {
                        _tailIdx = 0;
                    }
                }
            }

            return _headIdx;

        }
    }
}
