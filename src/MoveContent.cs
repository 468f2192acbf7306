/*
 * Moves this object's world position along x by the given amount.
 */
using UnityEngine;

public class MoveContent : MonoBehaviour
{
    public void MoveContentPane(float value)
    {
        Vector3 move = transform.position;
        move.x += value;

        transform.position = move;
    }
}
