// Plays the Unity player's part: starts the first scene's start class, runs frames in real time,
// prints the shown views and takes typed lines as taps.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using Common;
using Common.Models;
using Hover;
using UnityEngine;

namespace Player {

    static class Program {

        static void Main()
        {
            var lines = new BlockingCollection<string>();
            new Thread(()=>{
                string line;
                while((line = Console.ReadLine()) != null)
                {
                    lines.Add(line.Trim());
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            new GameObject("Boot").AddComponent<Boot>();

            PlayerLoop.Step(0f);

            var clock = Stopwatch.StartNew();
            string shown = "";
            while(true)
            {
                string now = Shown();
                if(now != shown)
                {
                    shown = now;
                    foreach(var view in State.current.views)
                    {
                        Console.WriteLine("=== " + view.name + "\n  " + string.Join("\n  ", view.Describe()));
                    }
                }
                string taken;
                // Unlike the Unity player, whose frames run on regardless of input, a typed line
                // is taken only while no coroutine runs, and no frame steps on the pass that takes
                // it.
                if(PlayerLoop.idle && lines.TryTake(out taken))
                {
                    if(taken == "quit") { return; }
                    Console.WriteLine("> " + taken);
                    Take(taken);
                    shown = "";
                }
                else if(PlayerLoop.idle && lines.IsCompleted)
                {
                    return;
                }
                else
                {
                    Thread.Sleep(16);
                    PlayerLoop.Step((float)clock.Elapsed.TotalSeconds);
                    clock.Restart();
                }
            }
        }

        /// <summary>
        /// What the physics reports on the running stage, or a tap on the topmost view.
        /// </summary>
        static void Take(string line)
        {
            var runner = UnityEngine.Object.FindObjectOfType<GameRunner>();
            var views = State.current.views;
            if(runner != null && line == "coin") { runner.OnCoin(); }
            else if(runner != null && line == "goal") { runner.OnGoal(); }
            else if(runner != null && line == "die") { runner.OnCrash(); }
            else if(!views[views.Count - 1].Act(line))
            {
                Console.WriteLine("not known: " + line);
            }
        }

        /// <summary>
        /// The shown views and their models' versions.
        /// </summary>
        static string Shown()
        {
            string shown = "";
            foreach(var view in State.current.views)
            {
                var model = view.model as IObservable;
                shown += view.GetHashCode() + "." + (model == null ? 0 : model.version) + " ";
            }
            return shown;
        }
    }
}
