// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour): it holds only
// the members that the game's scripts call, plus the list of kept objects that the host reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Objects given to DontDestroyOnLoad; the host keeps them, with what they carry, when it
        /// loads another scene.
        /// </summary>
        public static readonly List<Object> KeptObjects = new List<Object>();

        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
            KeptObjects.Add(target);
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        /// <summary>
        /// The object that carries this component; the host sets it when it builds a scene.
        /// </summary>
        public GameObject gameObject { get; set; }
    }

    public class MonoBehaviour : Component
    {
    }
}
