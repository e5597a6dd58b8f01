/*
 * Lists four input modes; None comes first, so it is the zero default.
 */
using UnityEngine;

public enum InputMode
{
  None,
  Controller,
  Button,
  Timed
};
