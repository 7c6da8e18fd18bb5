/*
 * Holds one function group as plain strings: a title, a group value, and five lists that give each
 * function's name, value, English description, minimum and maximum.
 */
using System.Collections.Generic;

namespace BRIRIVIO
{
    /// <summary>
    /// 機能グループ(outKino.xml / inKino.xml の1グループ)。値は16進数の文字列。
    /// </summary>
    public class Kino
    {
        private string mTitle;
        private string mGroupVal;
        /// <summary>
        /// Each list starts empty rather than null, so callers can Add without setting it first. A
        /// getter returns the live list, so changes made through it land in this object; a setter
        /// replaces the reference outright, null included.
        /// </summary>
        private List<string> mKino = new List<string>();
        /// <summary>
        /// Nothing here ties the five lists together. Name, value, advice, minimum and maximum
        /// share an index only if whoever fills the lists adds entries in the same order and count.
        /// </summary>
        private List<string> mKinoVal = new List<string>();
        private List<string> mKinoEnAdvice = new List<string>();
        private List<string> mKinoMin = new List<string>();
        private List<string> mKinoMax = new List<string>();

        /// <summary> グループ名 </summary>
        public string title
        {
            get { return this.mTitle; }
            set { this.mTitle = value; }
        }

        /// <summary> グループ値(16進数) </summary>
        public string groupVal
        {
            get { return this.mGroupVal; }
            set { this.mGroupVal = value; }
        }

        /// <summary> 機能名称(8文字以内) </summary>
        public List<string> kino
        {
            get { return this.mKino; }
            set { this.mKino = value; }
        }

        /// <summary> 機能値(16進数) </summary>
        public List<string> kinoVal
        {
            get { return this.mKinoVal; }
            set { this.mKinoVal = value; }
        }

        /// <summary> 機能の説明(英語) </summary>
        public List<string> kinoEnAdvice
        {
            get { return this.mKinoEnAdvice; }
            set { this.mKinoEnAdvice = value; }
        }

        /// <summary> 最小値(COUNT) </summary>
        public List<string> kinoMin
        {
            get { return this.mKinoMin; }
            set { this.mKinoMin = value; }
        }

        /// <summary> 最大値(COUNT) </summary>
        public List<string> kinoMax
        {
            get { return this.mKinoMax; }
            set { this.mKinoMax = value; }
        }
    }
}
