/*
 * Wraps a List<T> of named objects whose lookups by name use exact, case-sensitive string
 * equality. AddObject and Rename keep names unique: AddObject assigns a name and adds a suffix on
 * a clash, and Rename refuses a taken name. MoveUp and MoveDown return the item's old position, so
 * a view such as CartoonManager's tree can repeat the same move on its nodes. GetEnumerator lets
 * foreach walk the items in order without the class implementing IEnumerable.
 */
using System;
using System.Collections.Generic;

namespace Telsavan
{
    [Serializable]
    public class SourceList<T> where T : MyObject, new()
    {
        private List<T> m_list = new List<T>();

        public List<T>.Enumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        public T this[int index]
        {
            get
            {
                return m_list[index];
            }
            set
            {
                m_list[index] = value;
            }
        }
        public int Count
        {
            get
            {
                return m_list.Count;
            }
        }

        public void Clear()
        {
            m_list.Clear();
        }

        /// <summary>
        /// Swaps the named item with the next one; [A, B, C] with A gives [B, A, C] and returns 0,
        /// for example. Returns -1 for the last item or an unknown name.
        /// </summary>
        public int MoveDown(string name)
        {
            int index = m_list.FindIndex(delegate(T t)
            {
                return t.Name == name;
            });

            if (index >= 0 && index < m_list.Count - 1)
            {
                T obj = m_list[index];
                m_list.Remove(obj);
                m_list.Insert(index + 1, obj);
                return index;
            }

            return -1;
        }

        /// <summary>
        /// Swaps the named item with the previous one; [A, B, C] with C gives [A, C, B] and returns
        /// 2, the old position, for example. Returns -1 for the first item or an unknown name.
        /// </summary>
        public int MoveUp(string name)
        {
            int index = m_list.FindIndex(delegate(T t)
            {
                return t.Name == name;
            });

            if (index > 0)
            {
                T obj = m_list[index];
                m_list.Remove(obj);
                m_list.Insert(index - 1, obj);
                return index;
            }

            return -1;
        }

        /// <summary>
        /// Returns the first item with exactly that name, or null when none has it.
        /// </summary>
        public T Find(string name)
        {
            return m_list.Find(delegate(T t)
            {
                return t.Name == name;
            });
        }

        /// <summary>
        /// Matches by Equals, which MyObject does not override.
        /// </summary>
        public bool Find(T obj)
        {
            return m_list.Contains(obj);
        }

        public int FindIndex(string name)
        {
            return m_list.FindIndex(delegate(T t)
            {
                return t.Name == name;
            });
        }

        public int FindIndex(T obj)
        {
            return m_list.IndexOf(obj);
        }

        /// <summary>
        /// An unknown name is ignored.
        /// </summary>
        public void Delete(string name)
        {
            T t = this.Find(name);

            if (t != null)
            {
                m_list.Remove(t);
            }
        }
        public void Delete(T obj)
        {
            if (obj != null)
            {
                m_list.Remove(obj);
            }
        }
        /// <summary>
        /// Returns null when AddObject finds no free name.
        /// </summary>
        public T NewObject()
        {
            T t = new T();

            if (AddObject(t))
            {
                return t;
            }

            return null;
        }

        /// <summary>
        /// Rejects a new name that contains $, { or }, that is already in use, or whose old name is
        /// unknown. Renaming an item to its own name also fails, because the name is found as
        /// taken.
        /// </summary>
        public bool Rename(string oldName, string newName)
        {
            if (newName.IndexOf('$') >= 0 || newName.IndexOf('{') >= 0 || newName.IndexOf('}') >= 0)
            {
                return false;
            }
            MyObject t = Find(oldName);

            if (t != null && Find(newName) == null)
            {
                t.Name = newName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A blank name becomes DefaultName. On a clash the name is replaced by DefaultName plus
        /// _1, _2 and so on, not by the old name with a suffix; pasting MyAnim when MyAnim exists
        /// gives Cartoon_1 if that is free, for example. Fails only when every suffix up to 99998
        /// is taken.
        /// </summary>
        public bool AddObject(T obj)
        {
            if (string.IsNullOrWhiteSpace(obj.Name))
            {
                obj.Name = obj.DefaultName;
            }

            if (Find(obj.Name) != null)
            {
                for (int i = 1; i < 99999; i++)
                {
                    string s = obj.DefaultName + "_" + i;
                    if (Find(s) == null)
                    {
                        obj.Name = s;
                        m_list.Add(obj);
                        return true;
                    }
                }
            }
            else
            {
                m_list.Add(obj);
                return true;
            }
            return false;
        }
    }
}
