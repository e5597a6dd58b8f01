using UnityEngine;

/// <summary>
/// A player of the match: keeps its score and takes the balls that NewThrow hands out.
/// </summary>
public abstract class APlayer : MonoBehaviour
{
    public Score Score { get; private set; }
    public ThrowResult LastResult { get; set; }

    public abstract string GetName();

    public virtual bool IsLocal()
    {
        return false;
    }

    public virtual void StartGame()
    {
        Score = new Score();
        LastResult = null;
        Events.Subscribe<NewThrow>(TakeBall);
    }

    public virtual void StopGame()
    {
        Events.Unsubscribe<NewThrow>(TakeBall);
    }

    protected virtual void TakeBall(NewThrow data)
    {
    }
}
