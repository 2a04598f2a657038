// Sends a time series to EvbeRex Pro's Time Series Plot with the brace protocol.
// Open TimePlot.mlpz in EvbeRex Pro, connect to the board's serial port and upload this sketch.

void setup() {
  Serial.begin(9600);
}

void loop() {
  int value = analogRead(A0);

  Serial.print("{TIMEPLOT|DATA|Series|T|");
  Serial.print(value);
  Serial.println("}");

  delay(100);
}
