/*
 * Groups eight Kino values as plain get/set properties, one per name, with no logic or checks. The
 * set of names differs from OutKino's, though both have IN, OUT, RGST and COUNT.
 */
namespace BRIRIVIO
{
    public class InKino
    {
        /// <summary>
        /// With no constructor, every field starts at Kino's default value, so a reader sees that
        /// default until the matching property has been set.
        /// </summary>
        private Kino mIn;
        private Kino mOut_S;
        private Kino mRgst;
        private Kino mCount;
        private Kino mStep;
        private Kino mOut;
        private Kino mAll;
        private Kino mMode;

        /// <summary>
        /// Each setter stores what it is given without checking it, and each getter returns the
        /// stored value unchanged; no property touches another's field.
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

        public Kino OUT_S
        {
            get
            {
                return this.mOut_S;
            }
            set
            {
                this.mOut_S = value;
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

        public Kino STEP
        {
            get
            {
                return this.mStep;
            }
            set
            {
                this.mStep = value;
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

        public Kino ALL
        {
            get
            {
                return this.mAll;
            }
            set
            {
                this.mAll = value;
            }
        }

        public Kino MODE
        {
            get
            {
                return this.mMode;
            }
            set
            {
                this.mMode = value;
            }
        }
    }
}
