CREATE TABLE Fruits (Id INTEGER PRIMARY KEY, Name text, Description text, Image text, Date text);
CREATE TABLE Users (Id INTEGER PRIMARY KEY, Name text, Email text, Age int NOT NULL, Type text, Gender text, City text, Province text, Comment text, Password int NOT NULL, Image text);
