/*
 * Groups eight Kino values as plain get/set properties with no logic or checks. It shares IN, OUT,
 * RGST and COUNT with InKino, and replaces InKino's other four names with JMP, SUB, CALL and
 * RETURN.
 */
namespace BRIRIVIO
{
    public class OutKino
    {
        /// <summary>
        /// No constructor runs any setup, so each field keeps Kino's default value until its
        /// property is written.
        /// </summary>
        private Kino mIn;
        private Kino mOut;
        private Kino mRgst;
        private Kino mCount;
        private Kino mJmp;
        private Kino mSub;
        private Kino mCall;
        private Kino mReturn;

        /// <summary>
        /// Setters store the value as given, and getters hand back whatever was last stored;
        /// nothing here validates, converts or links one property to another.
        /// </summary>
        public Kino IN
        {
            get
            {
                return this.mIn;
            }
            set
            {
                this.mIn = value;
            }
        }

        public Kino OUT
        {
            get
            {
                return this.mOut;
            }
            set
            {
                this.mOut = value;
            }
        }

        public Kino RGST
        {
            get
            {
                return this.mRgst;
            }
            set
            {
                this.mRgst = value;
            }
        }

        public Kino COUNT
        {
            get
            {
                return this.mCount;
            }
            set
            {
                this.mCount = value;
            }
        }

        public Kino JMP
        {
            get
            {
                return this.mJmp;
            }
            set
            {
                this.mJmp = value;
            }
        }

        public Kino SUB
        {
            get
            {
                return this.mSub;
            }
            set
            {
                this.mSub = value;
            }
        }

        public Kino CALL
        {
            get
            {
                return this.mCall;
            }
            set
            {
                this.mCall = value;
            }
        }

        public Kino RETURN
        {
            get
            {
                return this.mReturn;
            }
            set
            {
                this.mReturn = value;
            }
        }
    }
}
