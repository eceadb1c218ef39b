/*
 * Gives aMenuElement a component type of its own without adding any members.
 */
using UnityEngine;

public class TextButton : aMenuElement {
}
