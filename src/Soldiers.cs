/*
 * Declares an empty component with no fields or code.
 */
using UnityEngine;

public class Soldiers : MonoBehaviour
{
}
