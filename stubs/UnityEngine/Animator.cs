// Stand-in for the Unity engine, which can't run here: an Animator that keeps what it is given and plays nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot }

    public class Animator : Component
    {
        public float speed = 1;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        // Host side: the IK goals, weights and look-at of the last IK pass.
        public readonly Dictionary<string, object> goals = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object value) ? (float)value : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => goals[goal + "Weight"] = value;
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => goals[goal + "RotationWeight"] = value;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => goals[goal.ToString()] = goalPosition;
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => goals[goal + "Rotation"] = goalRotation;
        // With no animation played, the pose stands at the object's position.
        public Vector3 GetIKPosition(AvatarIKGoal goal) => goals.TryGetValue(goal.ToString(), out object value) ? (Vector3)value : transform.position;
        public void SetLookAtPosition(Vector3 lookAtPosition) => goals["LookAt"] = lookAtPosition;
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight) => goals["LookAtWeights"] = new Vector3(weight, bodyWeight, headWeight);

        public override string ToString()
        {
            IEnumerable<string> shown = parameters.Concat(goals.Where(g => !(g.Value is Quaternion))).Select(p => p.Key + "=" + (p.Value is float f ? f.ToString("0.00") : p.Value));
            return "speed=" + speed.ToString("0.00") + " " + string.Join(" ", shown);
        }
    }
}
