// Stand-in for the Unity engine (not Unity itself): objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Copies the original with its children and components into the scene; a field that points at
    /// a part of the original points at the copy's counterpart.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<object, object>();
        GameObject copy = Copy(original, map);
        foreach (object o in map.Values)
        {
            for (var type = o.GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(o) is Object value && map.TryGetValue(value, out object counterpart))
                    {
                        field.SetValue(o, counterpart);
                    }
                }
            }
        }
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<object, object> map)
    {
        var copy = (GameObject)(map[original] = original.MemberwiseClone());
        copy.components = original.components.ConvertAll(c => (Component)(map[c] = c.MemberwiseClone()));
        ((Transform)copy.components[0]).children = original.transform.children.ConvertAll(c => (Transform)Copy(c.gameObject, map).components[0]);
        Engine.objects.Add(copy);
        return copy;
    }

    /// <summary>
    /// Takes the object and its children out of the scene at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf = true;
    internal List<Component> components = new List<Component>();

    /// <summary>
    /// A prefab stays outside the scene: it gets no messages and Find does not see it.
    /// </summary>
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab)
        {
            Engine.objects.Add(this);
        }
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    /// <summary>
    /// Runs the script's IEnumerator method of that name up to its first yield, then once a frame
    /// after its wait is over.
    /// </summary>
    public void StartCoroutine(string methodName)
    {
        Engine.coroutines.Add(((IEnumerator)Engine.Send(this, methodName), 0));
        Engine.Step(Engine.coroutines.Count - 1);
    }
}

/// <summary>
/// A child keeps its place in its parent's axes; position and rotation are set on objects without a
/// parent.
/// </summary>
public class Transform : Component, IEnumerable
{
    public Transform parent;
    internal List<Transform> children = new List<Transform>();
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = value;
    }

    public void Translate(Vector3 translation) => position = position + rotation * translation;

    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void SetParent(Transform newParent)
    {
        parent = newParent;
        newParent.children.Add(this);
    }

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}
