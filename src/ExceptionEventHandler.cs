using System;

namespace NetworkConfigGUI
{
    /// <summary>
    /// Reports an error or a command result; a null exception means success.
    /// </summary>
    public delegate void ExceptionEventHandler(object sender, Exception e);
}
