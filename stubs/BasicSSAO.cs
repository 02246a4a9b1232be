// Stand-in for the BasicSSAO package's settings asset (outside code): only the flag the scripts set.
using UnityEngine;

namespace BasicSSAO
{
    public class BasicSSAOSettings : ScriptableObject
    {
        public bool EffectEnabled;
    }
}
