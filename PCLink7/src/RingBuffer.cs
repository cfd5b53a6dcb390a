/*
 * Fixed-size circular buffer that overwrites the oldest element once full. It tracks the next
 * write slot, the number of valid elements (which stops at the capacity) and the total number of
 * writes. Reads wrap the index by the capacity. updateBackData rewrites the most recent elements
 * and moves the write position back to the start of the rewritten span.
 */
using System;

namespace PCLink7 {
    class RingBuffer<Type> {
        Type[] buff;           // 実データバッファ
        long writeIndex;    // ↑用 書き込み順序インデックス
        long num;            // データ カウンタ
        long size;      //   ↑ メモリ サイズ (単位: データ数)
        long totalNum;         //   ↑ 合計カウンタ

        /// <summary>
        /// The capacity is fixed here; a capacity of zero makes write do nothing.
        /// </summary>
        public RingBuffer(int max)  // 初期化
        {
            this.buff = new Type[max];
            this.size = (long)max;
            this.writeIndex = 0;
            this.num = 0;
            this.totalNum = 0;   //   ↑ 合計カウンタ
        }

        public void clearIndex()    // writeIndexクリア //   ※ リング バッファを使い回しする時に呼ぶ．
        {
            this.writeIndex = 0;
            this.num = 0;    // データ カウンタ
            this.totalNum = 0;   //   ↑ 合計カウンタ
        }

        public void clear(Type data)    // clear //   ※ リング バッファの全要素を引数の値で初期化する．
        {
            for (int i = 0; i < size; i++) {
                this.buff[i] = data;
            }
            clearIndex();
        }

        public long write(Type data)    // 書き込みメソッド
        {
            if (size == 0)  // メモリ サイズが0
            {
                return num;
            }
            // For a value type this test is always false, so only null references are skipped.
            if (data == null)   // 引数にnullを受け取ったら
            {
                return num;
            }

            buff[writeIndex] = data;
            // The write slot wraps; with size 4, after slot 3 the next write goes to slot 0.
            writeIndex = (writeIndex += 1) % size;   // 次に書き始めるインデックスを計算・セット
            // num stays at size once full, while totalNum keeps counting every write.
            if (num < size) {
                num += 1;
            }

            totalNum += 1;   // 合計カウンタ
            return num;
        }

        public void updateWriteIndex(long index)    // writeIndex 任意指定バージョン
        {
            writeIndex = index % size;
        }

        public Type read(long index)    // 読み込みメソッド
        {
            long ret = index;
            // Indexes at or past size wrap; for example, 13 in a buffer of size 10 reads slot 3.
            if (size <= ret && size != 0) {   // インデックスがメモリ サイズを超えた場合に，
                ret = ret % size;              // 循環させる．
            }
            return buff[ret];
        }

        public long Size()  // メモリ サイズを取得
        {
            return size;
        }

        public long dataNumber() // ★データ数を取得
        {
            return num;
        }

        public long totalDataNumber()   //   ↑ 合計カウンタ //   ※ リング バッファが書き込みされた回数
        {
            return totalNum;
        }

        public void updateBackData(long len, Type[] data) // ★★ 最新データを任意のデータで上書き ★★
        {
            // data must hold at least len elements. With size 10, writeIndex 2 and len 5, slots 7
            // to 9 get data[0..2], slots 0 to 1 get data[3..4], and writeIndex becomes 7; num and
            // totalNum stay unchanged.
            long writeIndex2 = writeIndex - len;

            // 循環させる場合
            if (writeIndex2 < 0) {
                long dataIndex = 0;
                // 最初に末尾に近い側を上書き
                for (long i = size + writeIndex2; i < size; i++) {
                    buff[i] = data[dataIndex];
                    dataIndex++;
                }

                // 次にリストの先頭側を上書き
                dataIndex = -writeIndex2;
                for (long i = 0; i < writeIndex; i++) {
                    buff[i] = data[dataIndex];
                    dataIndex++;
                }
                writeIndex = size + writeIndex2;
            } else {
                long dataIndex = 0;
                for (long i = writeIndex2; i < writeIndex2 + len; i++) {
                    buff[i] = data[dataIndex];
                    dataIndex++;
                }
                // Without wrap, for example writeIndex 6 and len 4, slots 2 to 5 get data[0..3]
                // and writeIndex becomes 2.
                writeIndex -= len;
            }
        }
    }
}
