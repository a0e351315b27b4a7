/*
 * Exposes the shared INIT.logbookData collection as a lazy sequence of strings, one per
 * LogbookItem, each produced by its ToString. GetEnumerator hands out a fresh Enumerator whose
 * constructor calls Reset to take an enumerator over logbookData. MoveNext advances it and caches
 * the text, and Dispose releases it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class INIT : MonoBehaviour {

    // yields one text line per logbook entry
    [System.Serializable]
    internal sealed class LogbookLineGenerator : Boo.Lang.GenericGenerator<string> {

        /// <summary>
        /// Each call builds an independent enumerator, so the sequence can be walked again from the
        /// start.
        /// </summary>
        public override IEnumerator<string> GetEnumerator() {
            return new Enumerator();
        }

        [System.Serializable]
        internal class Enumerator : IEnumerator<string>, System.IDisposable, System.ICloneable {
            private IEnumerator<LogbookItem> logbookEnumerator;
            private string current;

            public Enumerator() {
                Reset();
            }

            public virtual void Reset() {
                // The cast selects the generic GetEnumerator, so items arrive typed as
                // LogbookItem.
                logbookEnumerator = ((IEnumerable<LogbookItem>)INIT.logbookData).GetEnumerator();
            }

            public virtual object ObjectCurrent {
                [Boo.Lang.DuckTyped]
                get { return current; }
            }

            object IEnumerator.Current {
                get { return ObjectCurrent; }
            }

            public virtual string Current {
                get { return current; }
            }

            /// <summary>
            /// Returns false once logbookData runs out, leaving current at the last line produced,
            /// or null if none was produced.
            /// </summary>
            public virtual bool MoveNext() {
                if (logbookEnumerator.MoveNext()) {
                    LogbookItem item = logbookEnumerator.Current;
                    current = item.ToString();
                    return true;
                }
                return false;
            }

            [Boo.Lang.DuckTyped]
            public virtual object Clone() {
                // MemberwiseClone copies the field references, so a clone shares logbookEnumerator
                // and advancing either one advances both.
                return MemberwiseClone();
            }

            public virtual void Dispose() {
                logbookEnumerator.Dispose();
            }
        }
    }
}
