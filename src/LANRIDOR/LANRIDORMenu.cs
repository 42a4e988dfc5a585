/*
 * Declares an empty menu component in the LANRIDOR namespace.
 */
using UnityEngine;
using UnityEngine.UI;
using LANRIDOR;

namespace LANRIDOR
{
public class LANRIDORMenu : MonoBehaviour {


}
}
