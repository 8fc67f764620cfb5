// Stand-in for DemoRpgCharaCS, the character-controller script of a third-party character asset. The
// game only switches it off and on (enabled); here the example's joystick moves the cat.
using UnityEngine;

public class DemoRpgCharaCS : MonoBehaviour
{
}
