CREATE TABLE TodoLabel (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(30),
    Icon nvarchar(200),
    OrderIndex int NOT NULL,
    ParentID int REFERENCES TodoLabel(ID)
);

CREATE TABLE TodoItem (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(150),
    Note nvarchar(500),
    IsDone bit NOT NULL,
    Priority int NOT NULL,
    DueDate datetime,
    StartTime datetime,
    EndTime datetime,
    NeedReminder bit NOT NULL,
    IsDismissed bit NOT NULL,
    ReminderTime datetime,
    CreateOn datetime NOT NULL,
    UpdateOn datetime NOT NULL,
    LabelID int REFERENCES TodoLabel(ID)
);
