/*
 * Gives each row class T a list of rows shared by all callers, parsed on first use from a JSON
 * resource with an items array. Rows are looked up by id, and a Ref keeps only an id and looks its
 * row up again on each read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Common.Defs {

    /// <summary>
    /// A row of the table of T, loaded once from the text resource "Defs/T's class name".
    /// </summary>
    public class Def<T> where T : Def<T> {

        public int				id;

        /// <summary>
        /// Static fields are separate for each closed generic type, so each T has its own list; it
        /// stays null until the first GetAll.
        /// </summary>
        static List<T>			s_items;

        class Table
        {
            public List<T>		items = null;
        }

        public struct Ref
        {
            public int			id;

            public T value
            {
                get { return Get(id); }
            }
        }

        public Ref reference
        {
            get { return new Ref { id = id }; }
        }

        public static List<T> GetAll()
        {
            if(s_items == null)
            {
                var text = Resources.Load<TextAsset>("Defs/" + typeof(T).Name).text;
                s_items = JsonUtility.FromJson<Table>(text).items;
            }
            return s_items;
        }

        public static T Get(int id)
        {
            // This is a linear search, and it gives null when no row has the id.
            return GetAll().Find(x => x.id == id);
        }
    }
}
