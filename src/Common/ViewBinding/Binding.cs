/*
 * Turns a model into text lines and named actions by reflection. Walk reads the public instance
 * properties declared on the model's own class, recursing into each item of any non-string
 * collection under a prefix made of the property name and index, then lists the public,
 * non-special, parameterless void methods. Describe keeps the lines; Invoke keeps the actions and
 * runs the one whose path matches exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Common.ViewBinding {

    /// <summary>
    /// What a view shows: the public properties declared on its model's class, a list's items by
    /// index. Its actions: the model's public parameterless void methods, by path ("worlds 1 Select").
    /// </summary>
    public static class Binding {

        public static List<string> Describe(object model)
        {
            var lines = new List<string>();
            Walk(model, "", lines, new Dictionary<string, Action>());
            return lines;
        }

        public static bool Invoke(object model, string path)
        {
            // The whole model is walked on each call, so the paths follow the model's current
            // lists.
            var actions = new Dictionary<string, Action>();
            Walk(model, "", new List<string>(), actions);
            Action action;
            if(!actions.TryGetValue(path, out action))
            {
                return false;
            }
            action();
            return true;
        }

        static void Walk(object model, string prefix, List<string> lines, Dictionary<string, Action> actions)
        {
            var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            foreach(var property in model.GetType().GetProperties(flags))
            {
                object value = property.GetValue(model);
                // Strings are enumerable, but they are shown whole rather than walked character by
                // character.
                if(value is IEnumerable && !(value is string))
                {
                    int index = 0;
                    foreach(var item in (IEnumerable)value)
                    {
                        // The second item of a property named worlds gets the prefix "worlds 1 ",
                        // so its Select method's path is "worlds 1 Select".
                        Walk(item, prefix + property.Name + " " + index++ + " ", lines, actions);
                    }
                }
                else
                {
                    lines.Add(prefix + property.Name + ": " + value);
                }
            }
            foreach(var method in model.GetType().GetMethods(flags))
            {
                // IsSpecialName drops property accessors and operator methods, which GetMethods
                // also returns.
                if(!method.IsSpecialName && method.ReturnType == typeof(void) && method.GetParameters().Length == 0)
                {
                    lines.Add("[" + prefix + method.Name + "]");
                    actions[prefix + method.Name] = ()=>method.Invoke(model, null);
                }
            }
        }
    }
}
