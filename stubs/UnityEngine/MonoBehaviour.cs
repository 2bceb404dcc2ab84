// Stand-in for Unity, written for these scripts.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);

        public void StopCoroutine(IEnumerator routine) => Coroutine.Stop(this, routine);

        public void StopAllCoroutines() => Coroutine.StopAll(this);
    }
}
