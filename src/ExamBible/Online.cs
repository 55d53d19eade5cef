/*
 * Keeps signed-in user ids in one in-memory list shared by all requests; Add and Del both lock
 * that list, so concurrent sign-ins and log-outs don't interleave.
 */
using System.Collections.Generic;

namespace ExamBible
{
    /// <summary>
    /// The signed-in users, kept in memory: sign-in adds, log-out removes.
    /// </summary>
    public class Online
    {
        private static readonly List<int> UserIDs = new List<int>();

        public static void Add(int UserID)
        {
            lock (UserIDs)
            {
                // Each id is stored at most once, so the single Remove in Del clears it fully.
                if (!UserIDs.Contains(UserID))
                {
                    UserIDs.Add(UserID);
                }
            }
        }

        public static void Del(int UserID)
        {
            lock (UserIDs)
            {
                UserIDs.Remove(UserID);
            }
        }
    }
}
