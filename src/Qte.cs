/*
 * Base class for quick-time events. Attack hands itself over through SetAttack before it calls the
 * subclass's Begin with a key.
 */
using UnityEngine;

public abstract class Qte : MonoBehaviour
{
    protected Attack _attack;

    public abstract void Begin(QteMetrics.QteKey key);

    public void SetAttack(Attack attack)
    {
        _attack = attack;
    }
}
