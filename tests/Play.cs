/*
 * Base class for the tests. Each test instance starts from a cleared player loop, wiped prefs and
 * a reloaded user model. Console output is captured so tests can search it.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using Hover.Models;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hover.Tests {

    public class Play {

        protected StringWriter		output = new StringWriter();

        public Play()
        {
            PlayerLoop.Clear();
            PlayerPrefs.DeleteAll();
            UserModel.Load();
            Console.SetOut(output);
        }

        protected static void Idle()
        {
            PlayerLoop.Step(0f);
            // Stops once the loop reports idle, or after 100 steps of 0.1, so a loop that never
            // idles cannot hang a test.
            for(int i = 0; i < 100 && !PlayerLoop.idle; ++i)
            {
                PlayerLoop.Step(0.1f);
            }
        }

        protected static bool Tap(string path)
        {
            var views = State.current.views;
            return views[views.Count - 1].Act(path);
        }

        protected static string Shown(string name)
        {
            var views = State.current.views;
            return views[views.Count - 1].Describe().First(x => x.StartsWith(name + ": ")).Substring(name.Length + 2);
        }
    }
}
