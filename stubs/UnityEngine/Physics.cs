// Stand-in for the Unity engine, not the engine: bodies and axis-aligned boxes, moved, stopped and touched plainly.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum ForceMode { Force, VelocityChange }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool useGravity = true;
    public Vector3 position { get => transform.position; set => transform.position = value; }

    public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
        velocity += new Vector3(x, y, z) * (mode == ForceMode.Force ? Time.deltaTime : 1);
}

/// <summary>A box of the given size around its object's position.</summary>
public class Collider : Component
{
    public Vector3 size = new(1, 1, 1);
    public bool isTrigger, enabled = true;
    internal float Low(int axis) => transform.position[axis] - size[axis] / 2;
    internal float High(int axis) => transform.position[axis] + size[axis] / 2;
    internal bool Touches(Collider other, float margin) => Enumerable.Range(0, 3).All(i => Low(i) < other.High(i) + margin && other.Low(i) < High(i) + margin);
}

public class Collision
{
    public Collider collider;
}

public class MeshRenderer : Component
{
    public bool enabled = true;
}

static class Physics
{
    static HashSet<(Collider, Collider)> touching = new();

    // Moves each body axis by axis, stopped at the face of a solid box; then tells both objects of
    // each pair of boxes, one of them on a body, that begins to touch.
    internal static void Step()
    {
        var boxes = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
        foreach (var body in Object.FindObjectsOfType<Rigidbody>())
        {
            if (body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
            var solid = boxes.Where(c => !c.isTrigger).ToLookup(c => c.gameObject == body.gameObject);
            for (int axis = 0; axis < 3; axis++)
            {
                var position = body.position;
                float step = body.velocity[axis] * Time.deltaTime;
                position[axis] += step;
                body.position = position;
                foreach (var box in solid[true])
                    foreach (var other in solid[false].Where(o => box.Touches(o, -0.001f)))
                    {
                        position[axis] = step > 0 ? other.Low(axis) - box.size[axis] / 2 : other.High(axis) + box.size[axis] / 2;
                        body.position = position;
                        body.velocity[axis] = 0;
                    }
            }
        }
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in boxes)
            foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && a.Touches(b, 0.001f)))
                if ((a.GetComponent<Rigidbody>() ?? b.GetComponent<Rigidbody>()) != null && now.Add((a, b)) && !touching.Contains((a, b)))
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Engine.Send(behaviour, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter",
                            a.isTrigger || b.isTrigger ? b : new Collision { collider = b });
        touching = now;
    }
}
