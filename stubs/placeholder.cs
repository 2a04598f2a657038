namespace ScintillaNET { }
