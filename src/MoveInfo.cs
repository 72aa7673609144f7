/*
 * Stores one queued move for a MovementControl; a zero direction marks it as backing, and Move
 * then calls the parameterless item.Move.
 */
using UnityEngine;

public class MoveInfo {
    MovementControl item;
    Vector2          direction;

    public MoveInfo(MovementControl item, Vector2 direction) {
        this.item = item;
        this.direction = direction;
    }

    /// <summary>
    /// Direction keeps its default Vector2.zero here, so IsBacking returns true.
    /// </summary>
    public MoveInfo(MovementControl item) {
        this.item = item;
    }

    public void Move () {
        if (item != null) {

            if (direction == Vector2.zero) {
                item.Move();
            } else {
                item.Move(direction);
            }
        }
    }

    public void Back () {
        item.RemoveLastMovePosition();
    }

    public bool IsBacking () {
        return (direction == Vector2.zero);
    }
}
