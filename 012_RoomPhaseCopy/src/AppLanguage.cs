/*
 * Maps fixed keys to the dialog's English sentences, held in one dictionary built once when the
 * class is first used.
 */
using System;
using System.Collections.Generic;

namespace RoomPhaseCopy
{
    /// <summary>
    /// The dialog's sentences, looked up by key.
    /// </summary>
    public static class AppLanguage
    {
        static readonly Dictionary<string, string> sentences = new Dictionary<string, string>
        {
            { "dialogNeedMorePhases", "The project needs at least two phases to copy rooms from one phase to another." },
            { "parameterPhaseName", "Phase" },
            { "dialogImpossibleToContinue", "Room Phase Copy cannot continue." },
            { "documentationIndex", "index" }
        };

        public static string GetSentence(string key)
        {
            // Uses the indexer, so an unknown key throws KeyNotFoundException instead of returning
            // null.
            return sentences[key];
        }
    }
}
