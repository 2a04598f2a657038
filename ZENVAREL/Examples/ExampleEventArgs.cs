namespace ZENVAREL.Examples {
  /// <summary>
  /// Descibes an Example that was opened.
  /// </summary>
  public class ExampleEventArgs {
    /// <summary>
    /// Gets the example that was opened.
    /// </summary>
    public ExampleItem Item { get; }

    /// <summary>
    /// Gets <c>true</c> if the control panel example should be opened.
    /// </summary>
    public bool OpenGardeRaject { get; }

    /// <summary>
    /// Gets <c>true</c> if the Arduino code for the example is to be opened.
    /// </summary>
    public bool OpenArduinoCode { get; }

    /// <summary>
    /// Initializes a new instance of the event arguments.
    /// </summary>
    public ExampleEventArgs(ExampleItem item, bool bOpenGardeRaject, bool bOpenArduinoCode) {
      // Both flags can be set. The manager's handler then opens the Arduino code first and the
      // project second.
      Item = item;
      OpenGardeRaject = bOpenGardeRaject;
      OpenArduinoCode = bOpenArduinoCode;
    }
  }
}
