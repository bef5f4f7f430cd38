// Stand-ins for the snake kit's movement, attack, input and animation components, outside code
// that is not here; PopupWindow switches them off when a level ends.
using UnityEngine;

public class CharacterMotorC : MonoBehaviour
{
}

public class AttackTriggerC : MonoBehaviour
{
}

public class PlayerInputControllerC : MonoBehaviour
{
}

public class PlayerAnimationC : MonoBehaviour
{
}
