/*
 * Keeps up to 30 undo entries in a list, with mUndoCnt marking how many of them can be undone.
 * GetInstance hands out one shared instance, created on first use. Add writes at the current
 * position, GetUndoData steps back and returns an entry, and UndoCancel and UndoErr move the
 * position by one. Every change raises EnableUndo so that listeners can check GetEnableUndo.
 */
using System.Collections.Generic;

namespace BRIRIVIO
{
    /// <summary>
    /// アンドゥ用のデータを管理するクラス
    /// </summary>
    internal class UndoManager
    {
        /** 自クラス専用 */
        static UndoManager mInstance;   //アンドゥのインスタンス
        List<Data> mUndoBuf;            //アンドゥ用のデータの配列
        int mUndoCnt;                   //アンドゥのカウンタ（アンドゥできる回数）
        /** 公開メンバ */
        public event SetEnableUndo EnableUndo;      //アンドゥ用データ変更通知

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UndoManager()
        {
            this.mUndoCnt = 0;
            this.mUndoBuf = new List<Data>();
        }
        
        /// <summary>
        /// GetInstance
        /// </summary>
        public static UndoManager GetInstance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new UndoManager();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// アンドゥ可否
        /// </summary>
        public bool GetEnableUndo
        {
            get
            {
                if (0 < this.mUndoCnt) return true;
                else return false;
            }
        }

        /// <summary>
        /// データクリア
        /// </summary>
        public void Clear()
        {
            this.mUndoBuf.Clear();
            this.mUndoCnt = 0;
            EnableUndo();
        }

        /// <summary>
        /// アンドゥの取り消し
        /// </summary>
        public void UndoCancel()
        {
            // This moves forward one step, so the entry last returned by GetUndoData counts as
            // undoable again. No upper limit is checked here.
            this.mUndoCnt++;
            EnableUndo();
        }

        /// <summary>
        /// アンドゥの失敗
        /// </summary>
        public void UndoErr()
        {
            this.mUndoCnt--;
            EnableUndo();
        }

        /// <summary>
        /// アンドゥ用のデータを保持するコマンド
        /// </summary>
        /// <param name="pData">保持するデータ</param>
        public void Add(Data pData)
        {
            // After some undos the list holds more entries than the position, so a new entry
            // reuses the next slot. For example, with 5 entries and a count of 2, the count
            // becomes 3 and pData goes to index 2; indices 3 and 4 stay in the list until later
            // Adds overwrite them.
            if (this.mUndoBuf.Count > this.mUndoCnt)
            {
                this.mUndoCnt++;
            }
            else
            {
                // Once 30 entries exist, the oldest at index 0 is dropped and an empty slot is
                // appended. The count stays at 30, so pData lands at index 29.
                if (30 > this.mUndoCnt)//30まで
                {
                    this.mUndoBuf.Add(default(Data));
                    this.mUndoCnt++;
                }
                else
                {
                    this.mUndoBuf.RemoveAt(0);
                    this.mUndoBuf.Add(default(Data));
                }
            }
            this.mUndoBuf[this.mUndoCnt - 1] = pData;

            EnableUndo();
        }

        /// <summary>
        /// アンドゥ用のデータを返す
        /// </summary>
        public Data GetUndoData()
        {
            // The position drops before the read. With a count of 3 this returns index 2, the most
            // recent entry. At 0 the count stays at 0 and index 0 is read.
            if (0 < this.mUndoCnt) this.mUndoCnt--;
            EnableUndo();
            return this.mUndoBuf[this.mUndoCnt];
        }
    }
}
