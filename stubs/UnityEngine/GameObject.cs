// Stand-in for the engine (UnityEngine): game objects in one scene, their components, activation and
// messages, and the copying that Instantiate does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// Any string is taken as a tag here, while the engine rejects a tag that is not defined
        /// for the project; layer is likewise a plain field without the engine's check that it lies
        /// from 0 to 31.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object")
        {
        }

        // A RectTransform among the types takes the place of the plain Transform, as in the engine.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Attach(transformType);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => t != transformType))
            {
                AddComponent(type);
            }
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Components that the type requires are added first, as in the engine.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.m_Type0.IsInstanceOfType))
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component component = Attach(type);
            if (activeInHierarchy)
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active != value)
            {
                ChangeActivity(() => active = value);
            }
        }

        internal void Activate(bool value)
        {
            active = false;
            SetActive(value);
        }

        // Applies a change that may turn this hierarchy on or off, then sends the engine's messages.
        internal void ChangeActivity(Action change)
        {
            List<GameObject> hierarchy = Hierarchy(true).ToList();
            bool[] before = hierarchy.Select(go => go.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < hierarchy.Count; i++)
            {
                GameObject go = hierarchy[i];
                bool now = go.activeInHierarchy;
                foreach (Component component in go.components.ToArray())
                {
                    if (!before[i] && now)
                    {
                        Engine.Wake(component);
                    }
                    else if (before[i] && !now)
                    {
                        if (component is Behaviour b && b.enabled)
                        {
                            Engine.Send(component, "OnDisable");
                        }
                        Engine.coroutines.RemoveAll(r => r.owner == component);
                    }
                }
            }
        }

        internal IEnumerable<GameObject> Hierarchy(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (GameObject go in child.gameObject.Hierarchy(includeInactive))
                {
                    yield return go;
                }
            }
        }

        internal IEnumerable<T> InChildren<T>(bool includeInactive) => Hierarchy(includeInactive).SelectMany(go => go.components).OfType<T>();

        /// <summary>
        /// A message that no component has passes silently here, whereas the engine by default logs
        /// an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                Engine.Send(component, methodName, value);
            }
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike the engine, which throws; as in the
        /// engine, only active objects are searched.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        internal void Destroy()
        {
            if (destroyed)
            {
                return;
            }
            List<GameObject> hierarchy = Hierarchy(true).ToList();
            SetActive(false);
            transform.SetParent(null, false);
            foreach (GameObject go in hierarchy)
            {
                foreach (Component component in go.components.ToArray())
                {
                    component.OnDestroyed();
                }
                go.destroyed = true;
                Engine.objects.Remove(go);
            }
        }
    }

    // Copies a hierarchy as Instantiate does: every serialized field is copied, and references that
    // point inside the original point at the copy's own parts.
    static class Clone
    {
        internal static GameObject Hierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, source.transform.GetType());
            clone.Activate(false);
            clone.tag = source.tag;
            clone.layer = source.layer;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                map[component] = clone.Attach(component.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = Hierarchy(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
                childClone.transform.localPosition = child.localPosition;
                childClone.transform.localRotation = child.localRotation;
                childClone.transform.localScale = child.localScale;
                childClone.Activate(child.gameObject.activeSelf);
            }
            return clone;
        }

        internal static void Fields(Dictionary<Object, Object> map)
        {
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    Copy(pair.Key, pair.Value, map);
                }
            }
        }

        static void Copy(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Serializer.Fields(from.GetType()))
            {
                field.SetValue(to, Value(field.GetValue(from), map));
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static object Value(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Value(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Value(item, map));
                }
                return copy;
            }
            if (value != null && Serializer.IsSerializableClass(value.GetType()))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
                Copy(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
