/*
 * Setting statePlayer shows the player's child whose index equals the enum value (Character 0,
 * Auto 1, Rocket 2) and hides all the others. It then makes that child's StartMachine the static
 * instance, or keeps the previous one if the child has none. The setter needs Pusher.instance and
 * at least value + 1 children.
 */
using UnityEngine;

public class ChangePlayer : MonoBehaviour
{
    public enum state
    {
        Character,
        Auto,
        Rocket
    }

    public static ChangePlayer instance;

    private state current;

    public state statePlayer
    {
        get { return current; }
        set
        {
            current = value;
            Transform variants = Pusher.instance.player.transform;
            for (int i = 0; i < variants.childCount; i++)
            {
                variants.GetChild(i).gameObject.SetActive(i == (int)value);
            }
            StartMachine machine = variants.GetChild((int)value).GetComponentInChildren<StartMachine>();
            if (machine != null)
            {
                StartMachine.instance = machine;
            }
        }
    }

    void Awake()
    {
        instance = this;
    }
}
