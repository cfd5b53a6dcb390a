/*
 * Downloads a meter's logged records over HID through two native calls and rebuilds them as an
 * array of blocks, each holding main and optional sub readings. getFirstImportData must run first.
 * It checks a 27-byte packet against the checksum in a following 9-byte reply, reads the total
 * length, the block count and the first block header, and stores the first reading.
 * getNextImportData is then called repeatedly. Its state machine feeds each packet's payload bytes
 * either into three-byte readings or into the 16-byte headers that separate blocks, until every
 * block is full. getFunction turns each header's function, select and status bytes into channel
 * codes that decide whether a sample carries a sub reading, and clear resets the shared state
 * between imports.
 */
using System;

namespace PCLink7
{
    /// <summary>
    /// Instance lazily creates and returns one shared object. Its fields hold the parse position
    /// between calls, so every call belonging to one import must go to the same object.
    /// </summary>
    public class ImportService
    {
        /// <summary>
        /// Used as a shift count, not a length: the third byte of each 24-bit little-endian field
        /// (total length, pages, page length) is shifted left by 16. Example: bytes 0x00, 0x06,
        /// 0x00 give 0x000600 = 1536.
        /// </summary>
        const int BLOCK_INF_LEN = 16;
        /// <summary>
        /// Model id passed as the second argument of every requestDmmData call in this class.
        /// </summary>
        const int cmdModel_PC720 = 0x52;
        /// <summary>
        /// Request type for the opening packet. getNextImportData sends 2ND for each later packet
        /// and RTY when the previous attempt failed its checksum.
        /// </summary>
        const int cmdHID_RTS_1ST = 0x88;
        const int cmdHID_RTS_2ND = 0x89;
        const int cmdHID_RTS_RTY = 0x8A;

        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static ImportService _instance = null;

        /// <summary>
        /// Passed to every native call, so it has to be set through Handle before an import starts.
        /// </summary>
        private nint _handle;

        /// <summary>
        /// Holds one reading in the order attribute, low value byte, high value byte. It can fill
        /// across packet boundaries because rcvValueNum survives between calls.
        /// </summary>
        byte[] values = new byte[3];      //MainとSubの1回分の受信データを取っておく配列
        private int totalLength;            //受信した全長
        private int blockCount;             //受信したブロック数
        /// <summary>
        /// One entry per block announced in the opening packet. Each block's value arrays are
        /// allocated only once its header's page length is known.
        /// </summary>
        private ImortBlock[] block;
        /// <summary>
        /// Index of the block now being filled; once it reaches blockCount the import is finished.
        /// </summary>
        private int rcvBlockCount;          //受信したブロック数
        private int rcvDataRemainder;       //受信したデータ数(実データ数-受信済みデータ数になる)
        /// <summary>
        /// Index into mainValue and subValue of the sample being built; it advances only when a
        /// whole sample (main, plus sub if present) is complete, and restarts at 0 for each block.
        /// </summary>
        private int rcvDataCount;           //受信したデータ数
        /// <summary>
        /// In the code the value runs 0 to 15: 0-3 marker bytes, 4-6 previous page, 7-9 next page,
        /// 10-12 function, select and status, 13-15 page length. getFirstImportData sets it to 1
        /// because it has already consumed the first 0xEE marker.
        /// </summary>
        private int readingBlockHeader;     //ブロック情報（510:34,32,80 202:34,32,C0）の読み込み状態(0-76)
        /// <summary>
        /// Chooses, for each payload byte in getNextImportData, between the header parser and the
        /// reading collector.
        /// </summary>
        private bool bIsBlockInfo;          //ブロック情報（510:34,32,80 202:34,32,C0）を読み込んでいる間True
        /// <summary>
        /// Header bytes 10-12 are buffered here because getFunction needs all three at once, and
        /// they may arrive in different packets.
        /// </summary>
        private byte functionSave;          //受信した機能の値を保存
        private byte selectSave;            //受信した選択の値を保存
        private byte statusSave;            //受信したステータスの値を保存
        /// <summary>
        /// The three page length bytes are kept across packets until the third arrives at header
        /// state 15.
        /// </summary>
        private byte pageLenSave1;          //受信したページ長の値を保存
        private byte pageLenSave2;          //受信したページ長の値を保存
        private byte pageLenSave3;          //受信したページ長の値を保存
        /// <summary>
        /// True while the next completed reading belongs to the main channel. It turns false only
        /// in blocks whose subFunc1 is not -1.
        /// </summary>
        private bool bIsMain;               //メイン受信中のフラグ
        /// <summary>
        /// Bytes already in values, 0 to 2 between calls; reaching 3 completes a reading.
        /// </summary>
        private int rcvValueNum;          //1回に受信したデータが何番目か
        /// <summary>
        /// Asks the device for a packet of the given model and request type. Any nonzero return is
        /// handed straight back to the caller as the import's result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("HidApi.dll")]
        extern private static int requestDmmData(nint hHIDDev, int modelId, int typeId);

        /// <summary>
        /// Returns in byInBytes a pointer to rcvLen reply bytes, which the callers copy out with
        /// Marshal.Copy. A nonzero return is treated as failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("HidApi.dll")]
        extern private static int getDmmData(nint hHIDDev, int rcvLen, out nint byInBytes);

        public static ImportService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ImportService();

                return _instance;
            }
        }

        /// <summary>
        /// HIDのハンドル
        /// </summary>
        public nint Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public int TotalLength
        {
            get { return totalLength; }
        }

        public int BlockCount
        {
            get { return blockCount; }
        }

        /// <summary>
        /// Filled in place during an import; entries past the current block have no value arrays
        /// until their header has been parsed.
        /// </summary>
        public ImortBlock[] Block
        {
            get { return block; }
        }

        public int RcvDataCount
        {
            get { return rcvDataCount; }
        }

        /// <summary>
        /// Starts an import. Returns 0 once a packet passes its checksum, the native error code if
        /// a native call fails, -1 when the header announces no blocks, and -2 when three packets
        /// in a row fail the checksum. The first reading is stored at index rcvDataCount, which
        /// this method does not reset, so it relies on clear() or a fresh instance having set it to
        /// 0.
        /// </summary>
        public int getFirstImportData()
        {
            int retVal = 0;

            // Only a checksum mismatch repeats the loop, resending the same opening request;
            // native errors and a good packet leave it.
            for (int retryCnt = 0; retryCnt < 3; retryCnt++)
            {
                retVal = requestDmmData(Handle, cmdModel_PC720, cmdHID_RTS_1ST);
                if (retVal != 0)
                {
                    return retVal;
                }

                // The allocated pointer is kept in pnbuffer because getDmmData overwrites pndata
                // through its out parameter. The copy reads from the pointer returned by the call,
                // and the free releases the block allocated here.
                nint pndata = System.Runtime.InteropServices.Marshal.AllocHGlobal(27);
                nint pnbuffer = pndata;

                retVal = getDmmData(Handle, 27, out pndata);
                byte[] CHSData = new byte[27];
                System.Runtime.InteropServices.Marshal.Copy(pndata, CHSData, 0, 27);     //アンマネージ領域からデータを取得
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pnbuffer);     //ネイティブヒープから割り当てたメモリを解放する

                if (retVal != 0)
                {
                    return retVal;
                }

                // Plain byte sum of all 27 bytes. It is at most 27 × 255 = 6885, so it fits in a
                // short.
                short sum = 0;
                for (int i = 0; i < 27; i++)
                {
                    sum += CHSData[i];
                }

                // The second, 9-byte reply carries the checksum for the packet just read.
                pndata = System.Runtime.InteropServices.Marshal.AllocHGlobal(9);
                pnbuffer = pndata;

                retVal = getDmmData(Handle, 9, out pndata);
                byte[] dmmData = new byte[9];
                System.Runtime.InteropServices.Marshal.Copy(pndata, dmmData, 0, 9);     //アンマネージ領域からデータを取得
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pnbuffer);     //ネイティブヒープから割り当てたメモリを解放する

                if (retVal != 0)
                {
                    return retVal;
                }

                short chkSum = 0;
                // Bytes 1 and 2 of the reply form a little-endian 16-bit checksum. For example, if
                // the packet bytes sum to 0x0ABC, they must be 0xBC and 0x0A.
                chkSum = (short)(dmmData[1] | dmmData[2] << 8);
                if (chkSum == sum)
                {
                    // Opening packet layout as read here: bytes 2-4 total length, 5-6 block count,
                    // 13-15 next page, 16, 17 and 19 function, select and status, 20-22 page
                    // length, 23-25 first main reading, and 26 the first byte of the next reading.
                    this.totalLength = CHSData[2] | CHSData[3] << 8 | CHSData[4] << BLOCK_INF_LEN;
                    this.blockCount = CHSData[5] | CHSData[6] << 8;
                    // A count of zero leaves no block to fill, so the import stops with -1 before
                    // any array is allocated.
                    if (this.blockCount < 1)
                    {
                        return -1;
                    }
                    this.block = new ImortBlock[this.blockCount];

                    this.rcvBlockCount = 0;
                    // The first block has no previous page.
                    this.block[rcvBlockCount].prevPage = 0;
                    this.block[rcvBlockCount].nextPage = CHSData[13] | CHSData[14] << 8 | CHSData[15] << BLOCK_INF_LEN;
                    // Decoding the channel codes first is required, because subFunc1 decides below
                    // how many bytes each sample takes.
                    this.getFunction(CHSData[16], CHSData[17], CHSData[19], out this.block[rcvBlockCount].mainFunc1, out this.block[rcvBlockCount].mainFunc2,
                        out this.block[rcvBlockCount].subFunc1, out this.block[rcvBlockCount].subFunc2, out this.block[rcvBlockCount].loggingInterval);
                    this.block[rcvBlockCount].pageLength = CHSData[20] | CHSData[21] << 8 | CHSData[22] << BLOCK_INF_LEN;
                    // Each reading takes 3 bytes, so a block with a sub channel uses 6 bytes per
                    // sample. Example: pageLength 1536 gives 256 samples with a sub channel and
                    // 512 without; any remainder is dropped.
                    int div1 = this.block[rcvBlockCount].subFunc1 != -1 ? 6 : 3;
                    this.block[rcvBlockCount].dataCount = this.block[rcvBlockCount].pageLength / div1;
                    this.rcvDataRemainder = this.block[rcvBlockCount].dataCount;

                    // The main array always gets a slot per sample; subValue is only created when
                    // the block has a sub channel.
                    this.block[rcvBlockCount].mainValue = new ImportValue[this.rcvDataRemainder];
                    if (this.block[rcvBlockCount].subFunc1 != -1)
                    {
                        this.block[rcvBlockCount].subValue = new ImportValue[this.rcvDataRemainder];
                    }
                    // When dataCount is 0 the arrays are empty, and this guard drops the reading
                    // instead of indexing past the end.
                    if (this.rcvDataCount < this.block[rcvBlockCount].mainValue.Length)
                    {
                        // Attribute from byte 23, value from byte 24 (low) and byte 25 (high).
                        this.block[rcvBlockCount].mainValue[this.rcvDataCount].attribute = CHSData[23];
                        this.block[rcvBlockCount].mainValue[this.rcvDataCount].value =
                            changeImportValueToNum(CHSData[24], CHSData[25]);
                    }

                    // With a sub channel, byte 26 is the sub reading's attribute. It is also put
                    // in values[0] with bIsMain false, so getNextImportData appends the two value
                    // bytes and completes the sample before counting it.
                    if (this.block[this.rcvBlockCount].subFunc1 != -1)         //単1で時間が無く、単2で測定値のみは除外
                    {
                        if (this.rcvDataCount < this.block[rcvBlockCount].subValue.Length)
                        {
                            this.block[rcvBlockCount].subValue[rcvDataCount].attribute = CHSData[26];
                        }
                        this.rcvValueNum = 0;
                        this.values[this.rcvValueNum++] = CHSData[26];
                        this.bIsMain = false;

                    }
                    else
                    {
                        // Without a sub channel the first sample is complete after byte 25, so it
                        // is counted here.
                        this.rcvDataCount++;
                        this.block[rcvBlockCount].receivedCount++;

                        // Starting from clear(), rcvDataCount is now 1, so this holds only for a
                        // first block of at most one sample whose data is followed by 0xEE. Byte
                        // 26 is then the first header marker, and parsing resumes at state 1
                        // expecting 0xC0.
                        if (this.rcvDataCount >= this.block[rcvBlockCount].dataCount & CHSData[26] == 0xEE)
                        {
                            this.bIsBlockInfo = true;
                            this.bIsMain = false;

                            this.readingBlockHeader = 1;                    //ブロック情報を読み込み始める
                            // With more blocks, the header that follows belongs to block 1, so the
                            // cursor moves there now. With a single block it stays at 0, and state
                            // 1 ends the import when 0xC0 arrives.
                            if (this.block.Length > 1)
                            {
                                this.rcvDataCount = 0;
                                this.rcvBlockCount = 1;
                                this.block[this.rcvBlockCount].receivedCount = 0;
                            }
                        }

                        //以降はBlockInfo中は処理しない
                        if (this.readingBlockHeader != 1)
                        {
                            // Otherwise byte 26 opens the next main reading, and getNextImportData
                            // appends its two value bytes.
                            if (this.rcvDataCount < this.block[this.rcvBlockCount].mainValue.Length)        //20170810 最後のブロックで1024回以上受信するケースを回避
                            {
                                this.block[this.rcvBlockCount].mainValue[rcvDataCount].attribute = CHSData[26];
                            }
                            this.rcvValueNum = 0;
                            this.values[this.rcvValueNum++] = CHSData[26];
                            this.bIsMain = true;
                        }
                    }

                    // A good packet stops the retry loop and reports success.
                    retVal = 0;
                    break;
                }
                else
                {
                    // On a checksum mismatch the loop tries again; after the third failure -2 is
                    // returned.
                    retVal = -2;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Reads and parses one more packet, continuing from the state the previous call left. Call
        /// it after a successful getFirstImportData, and repeat while it returns 0 with bIsFinish
        /// false. bIsFinish turns true when the last block fills (return 0), when a single-block
        /// import reaches its 0xC0 marker (return 0), or when a header marker is wrong (return -1).
        /// Native errors and three checksum failures (-2) return with bIsFinish still false.
        /// </summary>
        public int getNextImportData(out bool bIsFinish)
        {
            int retVal = 0;
            bIsFinish = false;

            for (int retryCnt = 0; retryCnt < 3; retryCnt++)
            {
                // The first attempt sends the normal request. A retry is reached only after a
                // checksum failure (retVal -2), so it asks for the packet again with the retry
                // type.
                int typeId = retVal == 0 ? cmdHID_RTS_2ND : cmdHID_RTS_RTY;
                retVal = requestDmmData(Handle, cmdModel_PC720, typeId);
                if (retVal != 0)
                {
                    return retVal;
                }

                // Same buffer handling as in getFirstImportData: the copy reads the returned
                // pointer, and the free releases the block allocated here.
                nint pndata = System.Runtime.InteropServices.Marshal.AllocHGlobal(27);
                nint pnbuffer = pndata;

                retVal = getDmmData(Handle, 27, out pndata);
                byte[] CHSData = new byte[27];
                System.Runtime.InteropServices.Marshal.Copy(pndata, CHSData, 0, 27);     //アンマネージ領域からデータを取得
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pnbuffer);     //ネイティブヒープから割り当てたメモリを解放する

                if (retVal != 0)
                {
                    return retVal;
                }

                short sum = 0;
                for (int i = 0; i < 27; i++)
                {
                    sum += CHSData[i];
                }

                pndata = System.Runtime.InteropServices.Marshal.AllocHGlobal(9);
                pnbuffer = pndata;

                retVal = getDmmData(Handle, 9, out pndata);
                byte[] dmmData = new byte[9];
                System.Runtime.InteropServices.Marshal.Copy(pndata, dmmData, 0, 9);     //アンマネージ領域からデータを取得
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pnbuffer);     //ネイティブヒープから割り当てたメモリを解放する

                if (retVal != 0)
                {
                    return retVal;
                }

                // Same check as for the opening packet: bytes 1-2 of the 9-byte reply must equal
                // the sum of the 27 packet bytes.
                short chkSum = 0;
                chkSum = (short)(dmmData[1] | dmmData[2] << 8);
                if (chkSum == sum)
                {
                    int div1;
                    // Byte 0 is skipped here, and bytes 9 and 18 below, so each packet yields 24
                    // payload bytes: 1-8, 10-17 and 19-26. When no header intervenes, that is 8
                    // readings, or 4 samples in a block with a sub channel.
                    for (int i = 1; i < 27; i++)
                    {
                        switch (i)
                        {
                            case 9:
                            case 18:        //1024回受信ごとの飛ばしbyteのチェック
                                continue;
                        }

                        // bIsBlockInfo can change partway through a packet, so the branch is
                        // chosen again for every byte.
                        if (!this.bIsBlockInfo)
                        {
                            //メイン側を受信している場合
                            if (this.bIsMain)
                            {
                                // Bytes accumulate in values, so a reading split across two
                                // packets is completed on the next call.
                                this.values[this.rcvValueNum++] = CHSData[i];
                                if (this.rcvValueNum >= 3)
                                {
                                    this.block[this.rcvBlockCount].mainValue[this.rcvDataCount].attribute = this.values[0];
                                    this.block[this.rcvBlockCount].mainValue[this.rcvDataCount].value =
                                        changeImportValueToNum(this.values[1], this.values[2]);
                                    this.rcvValueNum = 0;
                                    // With a sub channel the sample is not counted yet; it is
                                    // counted once its sub reading has also arrived.
                                    if (this.block[this.rcvBlockCount].subFunc1 != -1)
                                    {
                                        this.bIsMain = false;
                                    }
                                    else
                                    {
                                        this.rcvDataCount++;
                                        this.block[rcvBlockCount].receivedCount++;
                                    }
                                }
                            }
                            else
                            {
                                // Sub reading bytes are collected the same way; subValue exists
                                // here because bIsMain only turns false in blocks with a sub
                                // channel.
                                this.values[this.rcvValueNum++] = CHSData[i];
                                if (this.rcvValueNum >= 3)
                                {
                                    this.block[this.rcvBlockCount].subValue[rcvDataCount].attribute = this.values[0];
                                    this.block[this.rcvBlockCount].subValue[this.rcvDataCount].value =
                                        changeImportValueToNum(this.values[1], this.values[2]);
                                    this.rcvValueNum = 0;
                                    // The sub reading completes the sample, so the index advances
                                    // and the next byte starts the following main reading.
                                    this.bIsMain = true;
                                    this.rcvDataCount++;
                                    this.block[rcvBlockCount].receivedCount++;
                                }
                            }

                            //ブロックを受信しきった場合
                            if (this.block[this.rcvBlockCount].dataCount <= this.rcvDataCount)
                            {
                                // This check runs after every byte. When the sample index reaches
                                // dataCount the block is complete, and the next block is prepared
                                // for a header starting at state 0, so the next payload byte has
                                // to be 0xEE.
                                this.rcvBlockCount++;
                                //ブロックを受信しきった場合
                                if (this.blockCount <= this.rcvBlockCount)
                                {
                                    // Last block complete: any bytes left in this packet are not
                                    // examined.
                                    bIsFinish = true;
                                    return 0;
                                }
                                // Per-block counters restart at zero for the new block.
                                this.rcvDataCount = 0;
                                this.block[this.rcvBlockCount].receivedCount = 0;
                                this.readingBlockHeader = 0;
                                this.bIsBlockInfo = true;
                            }
                        }
                        else        //ブロック情報を受信している場合以下を実行
                        {
                            // Header bytes arrive one per payload byte in a fixed order and may
                            // span packets; readingBlockHeader records how far parsing has got.
                            switch (this.readingBlockHeader)
                            {
                                //ブロック情報の読込開始(0-11)
                                case 0:
                                    // Each of the four marker bytes is checked, and any other
                                    // value ends the import with -1 and bIsFinish true.
                                    if (CHSData[i] != 0xEE)
                                    {
                                        bIsFinish = true;
                                        return -1;
                                    }
                                    this.readingBlockHeader++;
                                    break;
                                //ブロック情報の読込開始(0-13)
                                case 1:
                                    if (CHSData[i] != 0xC0)
                                    {
                                        bIsFinish = true;
                                        return -1;
                                    }
                                    // A single-block import has no further header, so the EE C0
                                    // marker after its data ends the import successfully.
                                    if (this.block.Length == 1)
                                    {
                                        bIsFinish = true;
                                        return 0;
                                    }
                                    this.readingBlockHeader++;
                                    break;
                                case 2:
                                    if (CHSData[i] != 0xEE)
                                    {
                                        bIsFinish = true;
                                        return -1;
                                    }
                                    this.readingBlockHeader++;
                                    break;
                                //ブロック情報の読込開始(0-15)
                                case 3:
                                    if (CHSData[i] != 0xA0)
                                    {
                                        bIsFinish = true;
                                        return -1;
                                    }
                                    this.readingBlockHeader++;
                                    break;
                                case 4:
                                    // prevPage and nextPage are 24-bit little-endian values built
                                    // from three bytes with shifts of 0, 8 and 16.
                                    this.block[this.rcvBlockCount].prevPage = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 5:
                                    this.block[this.rcvBlockCount].prevPage |= CHSData[i] << 8;
                                    this.readingBlockHeader++;
                                    break;
                                case 6:
                                    this.block[this.rcvBlockCount].prevPage |= CHSData[i] << BLOCK_INF_LEN;
                                    this.readingBlockHeader++;
                                    break;
                                case 7:
                                    this.block[this.rcvBlockCount].nextPage = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 8:
                                    this.block[this.rcvBlockCount].nextPage |= CHSData[i] << 8;
                                    this.readingBlockHeader++;
                                    break;
                                case 9:
                                    this.block[this.rcvBlockCount].nextPage |= CHSData[i] << BLOCK_INF_LEN;
                                    this.readingBlockHeader++;
                                    break;
                                case 10:
                                    functionSave = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 11:
                                    selectSave = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 12:
                                    statusSave = CHSData[i];
                                    this.readingBlockHeader++;
                                    // The channel codes are decoded once all three saved bytes are
                                    // in. They must be set before state 15, where subFunc1 chooses
                                    // between 3 and 6 bytes per sample.
                                    this.getFunction(functionSave, selectSave, statusSave, out this.block[this.rcvBlockCount].mainFunc1, out this.block[this.rcvBlockCount].mainFunc2,
                                        out this.block[this.rcvBlockCount].subFunc1, out this.block[this.rcvBlockCount].subFunc2, out this.block[this.rcvBlockCount].loggingInterval);
                                    break;
                                case 13:
                                    pageLenSave1 = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 14:
                                    pageLenSave2 = CHSData[i];
                                    this.readingBlockHeader++;
                                    break;
                                case 15:
                                    pageLenSave3 = CHSData[i];
                                    // Same sizing as for the first block: pageLength is divided by
                                    // 6 with a sub channel or 3 without, and the value arrays are
                                    // created for that many samples.
                                    this.block[this.rcvBlockCount].pageLength = pageLenSave1 | pageLenSave2 << 8 | pageLenSave3 << BLOCK_INF_LEN;
                                    div1 = this.block[this.rcvBlockCount].subFunc1 != -1 ? 6 : 3;
                                    this.block[this.rcvBlockCount].dataCount = this.block[this.rcvBlockCount].pageLength / div1;
                                    this.rcvDataRemainder = this.block[this.rcvBlockCount].dataCount;

                                    this.block[this.rcvBlockCount].mainValue = new ImportValue[this.rcvDataRemainder];
                                    if (this.block[this.rcvBlockCount].subFunc1 != -1)
                                    {
                                        this.block[this.rcvBlockCount].subValue = new ImportValue[this.rcvDataRemainder];
                                    }
                                    // Header done: data parsing resumes with the main reading of
                                    // the block's first sample.
                                    this.bIsBlockInfo = false;
                                    this.readingBlockHeader = 0;
                                    this.rcvValueNum = 0;
                                    this.bIsMain = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // The packet was processed; a reading or header may still be unfinished and
                    // continues on the next call.
                    retVal = 0;
                    break;
                }
                else
                {
                    // Mismatch: the next attempt in the loop uses cmdHID_RTS_RTY.
                    retVal = -2;
                }
            }

            return retVal;
        }


        /// <summary>
        /// インポートの値を正の数値に変換
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        public UInt16 changeImportValueToNum(byte data1, byte data2)
        {
            // Little-endian: data1 is the low byte and data2 the high byte. Example: 0x34, 0x12
            // gives 0x1234 = 4660. The result is unsigned, 0 to 65535.
            UInt16 changedValue = 0;
            changedValue = (UInt16)((data2 << 8) + data1);
            return changedValue;
        }

        /// <summary>
        /// PC-720のコマンドから、PC-Linkの計測機能に変換
        /// ※PC-700にも変換してみた
        /// </summary>
        /// <param name="function"></param>
        /// <param name="select"></param>
        /// <param name="status"></param>
        /// <param name="mainFunc1"></param>
        /// <param name="mainFunc2"></param>
        /// <param name="subFunc1"></param>
        /// <param name="subFunc2"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public int getFunction(byte function, byte select, byte status, out sbyte mainFunc1, out sbyte mainFunc2, out sbyte subFunc1, out sbyte subFunc2, out int interval)
        {
            // Every output starts at -1, which means no code. Any function, select and status
            // combination not matched below leaves all four at -1, and the callers then treat the
            // block as main-only with 3 bytes per sample.
            mainFunc1 = -1;
            mainFunc2 = -1;
            subFunc1 = -1;
            subFunc2 = -1;

            // The low nibble of status is the logging interval, 0 to 15; the high bits are tested
            // below. Example: status 0x85 gives interval 5 with bit 0x80 set.
            byte logging = System.Convert.ToByte(status & 0x0F);
            interval = System.Convert.ToInt32(logging);

            // In every branch, subFunc1 is assigned only when status bit 0x80 is set, and a
            // combination with the other state of that bit leaves all outputs at -1. Example:
            // function 1, select 0, status 0x85 gives main 1/1 and sub 11/-1; because subFunc1 is
            // not -1, the block's samples take 6 bytes.
            switch (function)
            {
                case 1:     //電圧
                    if ((status & 0x80) == 0x80)     //0x
                    {
                        switch (select)
                        {
                            case 0:
                                mainFunc1 = 1;
                                mainFunc2 = 1;
                                subFunc1 = 11;
                                break;
                            case 1:
                                mainFunc1 = 11;
                                subFunc1 = 1;
                                subFunc2 = 1;
                                break;
                        }
                    }
                    break;
                case 2:     //抵抗
                    // Select 0 is main-only and needs bit 0x80 clear; selects 1 and 2 need it set
                    // and add a sub channel.
                    switch (select)
                    {
                        case 0:
                            if ((status & 0x80) == 0)       //00
                            {
                                mainFunc1 = 1;
                                mainFunc2 = 0;
                            }
                            break;
                        case 1:
                            if ((status & 0x80) == 0x80)     //01
                            {
                                mainFunc1 = 1;
                                mainFunc2 = 0;
                                subFunc1 = 1;
                                subFunc2 = 1;
                            }
                            break;
                        case 2:
                            if ((status & 0x80) == 0x80)    //40
                            {
                                mainFunc1 = 1;
                                mainFunc2 = 2;
                                subFunc1 = 1;
                                subFunc2 = 1;
                            }
                            break;
                    }
                    break;
                case 3:     //抵抗
                    switch (select)
                    {
                        case 0:
                            if ((status & 0x80) == 0)     //40
                            {
                                mainFunc1 = 0;
                                mainFunc2 = 0;
                            }
                            break;
                        case 1:
                            if ((status & 0x80) == 0x80)    //40
                            {
                                mainFunc1 = 0;
                                mainFunc2 = 0;
                                subFunc1 = 0;
                                subFunc2 = 1;
                            }
                            break;
                        case 2:
                            if ((status & 0x80) == 0x80)    //40
                            {
                                mainFunc1 = 0;
                                mainFunc2 = 2;
                                subFunc1 = 0;
                                subFunc2 = 1;
                            }
                            break;
                        // Continuity and diode are main-only, so they need bit 0x80 clear like
                        // select 0.
                        case 3:        //連続性
                            if ((status & 0x80) == 0)       //20_24のpc720は連続性だが、最上位が0で、下位bitに3が送信されている組み合わせのため
                            {
                                mainFunc1 = 11;
                            }
                            break;
                        case 4:      //ﾀﾞｲｵｰﾄﾞ
                            if ((status & 0x80) == 0)       //20_23のpc720はダイオードだが、最上位が0で、下位bitに4が送信されているため、上記と同じ処置
                            {
                                mainFunc1 = 20;
                            }
                            break;
                    }
                    break;
                case 4:     //交流
                    switch (select)
                    {
                        case 0:
                            if ((status & 0x80) == 0x80)     //80
                            {
                                mainFunc1 = 0;
                                mainFunc2 = 1;
                                subFunc1 = 11;
                            }
                            break;
                        case 1:
                            if ((status & 0x80) == 0x80)     //80
                            {
                                mainFunc1 = 11;
                                subFunc1 = 0;
                                subFunc2 = 1;
                            }
                            break;
                    }
                    break;
                case 5:     //直流
                    if ((status & 0x80) == 0)        //10
                    {
                        switch (select)
                        {
                            case 0:
                                mainFunc1 = 2;
                                break;
                            case 1:
                                mainFunc1 = 5;
                                break;
                            case 2:
                                mainFunc1 = 27;
                                break;
                        }
                    }
                    break;
                case 6:
                    switch (select)
                    {
                        //最上位80で、単1の時：0xC6 単1を50℉、単2を50として表示
                        //最上位90で、単1の時：0xD6 単1をTOT(総時間)、単2を50℉として表示
                        //最上位C0で、単1の時：0xE6 単1を50℉、単2を-30℉として表示
                        //最上位D0で、単1の時：0xF6 単1をTOT(総時間)、単2を-30℉として表示
                        case 0:     //温度(K)
                            // The mask 0x90 tests two bits: 0x80 picks single or dual channel as
                            // elsewhere, and 0x10 switches code 18 to 19. Example: select 2 with
                            // status 0x93 masks to 0x90, giving main 19/3, sub 19/4 and interval
                            // 3.
                            if ((status & 0x90) == 0)    //00
                            {
                                mainFunc1 = 18;
                                mainFunc2 = 3;
                            }
                            else if ((status & 0x90) == 0x10)        //10
                            {
                                mainFunc1 = 19;
                                mainFunc2 = 3;
                            }
                            break;
                        case 1:     //温度(J)
                            if ((status & 0x90) == 0)    //00 
                            {
                                mainFunc1 = 18;
                                mainFunc2 = 4;
                            }
                            else if ((status & 0x90) == 0x10)        //10
                            {
                                mainFunc1 = 19;
                                mainFunc2 = 4;
                            }
                            break;
                        case 2:     //温度(K        J)
                            if ((status & 0x90) == 0x80)    //80
                            {
                                mainFunc1 = 18;
                                mainFunc2 = 3;
                                subFunc1 = 18;
                                subFunc2 = 4;
                            }
                            else if ((status & 0x90) == 0x90)        //90
                            {
                                mainFunc1 = 19;
                                mainFunc2 = 3;
                                subFunc1 = 19;
                                subFunc2 = 4;
                            }
                            break;
                        case 3:
                            if ((status & 0x90) == 0x80)     //80
                            {
                                mainFunc1 = 18;
                                mainFunc2 = 5;
                                subFunc1 = 18;
                                subFunc2 = 4;
                            }
                            else if ((status & 0x90) == 0x90)    //90
                            {
                                mainFunc1 = 19;
                                mainFunc2 = 5;
                                subFunc1 = 19;
                                subFunc2 = 4;
                            }
                            break;
                    }
                    break;
                case 7:
                    if ((status & 0x80) == 0)    //00
                    {
                        switch (select)
                        {
                            case 0:
                                mainFunc1 = 7;
                                break;
                            case 1:
                                mainFunc1 = 6;
                                break;
                        }
                    }
                    break;
                case 8:     //交直流
                    switch (select)
                    {
                        //最上位20で、単1の時：0x28 単1をオフ(DCV)として表示
                        //最上位A0で、単1の時：0xA8 単1をオンとして表示
                        //最上位00で、単1の時：0x88 単1をオフ(ACV)として表示
                        //最上位80で、単1の時：0x88 単1をオンとして表示
                        case 0:     //Vdc+Vac
                            // Here the mask is 0xA0: 0x20 switches code 16 to 17, and 0x80 marks
                            // the dual-channel selects. Example: select 1 with status 0xA2 gives
                            // main 17/0, sub 17/1 and interval 2.
                            if ((status & 0xA0) == 0x20)     //20
                            {
                                mainFunc1 = 17;
                                mainFunc2 = 0;
                            }
                            else if ((status & 0xA0) == 0x00)        //00
                            {
                                mainFunc1 = 16;
                                mainFunc2 = 0;
                            }
                            break;
                        case 1:     //単1:Vdc+Vac 単2:Vac
                            if ((status & 0xA0) == 0xA0)     //E0
                            {
                                mainFunc1 = 17;
                                mainFunc2 = 0;
                                subFunc1 = 17;
                                subFunc2 = 1;
                            }
                            else if ((status & 0xA0) == 0x80)        //A0
                            {
                                mainFunc1 = 16;
                                mainFunc2 = 0;
                                subFunc1 = 16;
                                subFunc2 = 1;
                            }
                            break;
                        case 2:     //単1:Vdc+Vac 単2:Adc
                            if ((status & 0xA0) == 0xA0)     //E0
                            {
                                mainFunc1 = 17;
                                mainFunc2 = 2;
                                subFunc1 = 17;
                                subFunc2 = 1;
                            }
                            else if ((status & 0xA0) == 0x80)        //A0
                            {
                                mainFunc1 = 16;
                                mainFunc2 = 2;
                                subFunc1 = 16;
                                subFunc2 = 1;
                            }
                            break;
                        case 3:     //単1:Adc+Aac 単2:Vdc+VAC
                            if ((status & 0xA0) == 0xA0)     //E0
                            {
                                mainFunc1 = 17;
                                mainFunc2 = 1;
                                subFunc1 = 11;
                            }
                            else if ((status & 0xA0) == 0x80)        //A0
                            {
                                mainFunc1 = 16;
                                mainFunc2 = 1;
                                subFunc1 = 11;
                            }
                            break;
                    }
                    break;
                case 9:     //交流電力
                    switch (select)
                    {
                        //最上位80 セレクト00  単1はオフで、V、A、PFで、単2は変数で.単1だけまず0x80を返して更に0x80を返すと単2に変数が出力される
                        //最上位C0 セレクト00  単1はオンで、V、A、PFで、単2はオフなので。単1だけまず0xC0を返す
                        //最上位80 セレクト01  単1はオフで、V、A、PFで、単2は変数で.単1だけまず0x80を返して更に0x80を返すと単2に変数が出力される
                        //最上位C0 セレクト01  単1はオンで、V、A、PFで、単2はオフなので。単1だけまず0xC0を返す
                        //最上位80 セレクト10  単1はオフで、VAR、A、PFで、単2は変数で.単1だけまず0x80を返して更に0x80を返すと単2に変数が出力される
                        //最上位C0 セレクト10  単1はオンで、VAR、A、PFで、単2はオフなので。単1だけまず0xC0を返す
                        //最上位80 セレクト11  単1はオフで、VA、A、PFで、単2は変数で.単1だけまず0x80を返して更に0x80を返すと単2に変数が出力される
                        //最上位C0 セレクト11  単1はオンで、VA、A、PFで、単2はオフなので。単1だけまず0xC0を返す
                        case 0:     //単相
                            // Single phase is main-only and needs bit 0x80 clear; the other
                            // selects need it set.
                            if ((status & 0x80) == 0)
                            {
                                mainFunc1 = 15;
                                mainFunc2 = 0;
                            }
                            break;
                        case 1:     //三相3線
                            if ((status & 0x80) == 0x80)     //80
                            {
                                mainFunc1 = 15;
                                mainFunc2 = 0;
                                subFunc1 = 15;
                                subFunc2 = 1;
                            }
                            break;
                        case 2:     //三相3線
                            if ((status & 0x80) == 0x80)     //80
                            {
                                mainFunc1 = 15;
                                mainFunc2 = 2;
                                subFunc1 = 15;
                                subFunc2 = 1;
                            }
                            break;
                        case 3:     //三相4線
                            if ((status & 0x80) == 0x80)     //80
                            {
                                mainFunc1 = 15;
                                mainFunc2 = 2;
                                subFunc1 = 11;
                            }
                            break;

                    }
                    break;
            }
            // The result is fixed at 0; both calls in this class discard it.
            return 0;
        }

        /// <summary>
        /// Resets all import state, so the next getFirstImportData starts at sample index 0 with
        /// main-first parsing and no header in progress. Each block's fields are zeroed before the
        /// array reference is dropped, so any code still holding the Block array sees zeros.
        /// </summary>
        public void clear()
        {
            if (this.block != null)
            {
                for (int i = 0; i < this.block.Length; i++)
                {
                    this.block[i].dataCount = 0;
                    this.block[i].pageLength = 0;
                    this.block[i].prevPage = 0;
                    this.block[i].nextPage = 0;
                    this.block[i].mainExponent = 0;
                    this.block[i].mainFunc1 = 0;
                    this.block[i].mainFunc2 = 0;
                    this.block[i].subExponent = 0;
                    this.block[i].subFunc1 = 0;
                    this.block[i].subFunc2 = 0;
                    this.block[i].receivedCount = 0;
                }
            }

            this.totalLength = 0;
            this.blockCount = 0;
            this.block = null;

            // This reset matters because getFirstImportData indexes its first reading with
            // rcvDataCount.
            this.rcvDataCount = 0;
            this.rcvDataRemainder = 0;

            this.readingBlockHeader = 0;
            this.rcvValueNum = 0;
            this.bIsBlockInfo = false;
            // Main-first matches the order of every sample: main reading, then sub reading if
            // present.
            this.bIsMain = true;

            this.functionSave = 0;
            this.selectSave = 0;
            this.statusSave = 0;
            this.pageLenSave1 = 0;
            this.pageLenSave2 = 0;
            this.pageLenSave3 = 0;
        }
    }
}
