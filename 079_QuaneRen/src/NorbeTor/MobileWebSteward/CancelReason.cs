/*
 * Immutable record of a cancellation reason: an id, a class code, display text and a key. All four
 * are fixed by the constructor and exposed only through getters.
 */
using System;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class CancelReason {
        //------------------------------------------------------------
        public CancelReason(int id, int cls, String text, int key) {
            this.id = id;
            this.cls = cls;
            // The text is stored as given, including null, because the constructor checks none of
            // its arguments.
            this.text = text;
            this.key = key;
        }
        //------------------------------------------------------------
        public int Id {
            get { return id; }
        }
        //------------------------------------------------------------
        public int Cls {
            get { return cls; }
        }
        //------------------------------------------------------------
        public String Text {
            get { return text; }
        }
        //------------------------------------------------------------
        public int Key {
            get { return key; }
        }
        //------------------------------------------------------------
        private int id;
        private int cls;
        private String text;
        private int key;
        //------------------------------------------------------------
    }
}
