CREATE TABLE [dbo].[Runs] (
    [Id]                 UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ProcessCount]       INT              NOT NULL,
    [SmallProcessCount]  INT              NOT NULL,
    [MediumProcessCount] INT              NOT NULL,
    [LargeProcessCount]  INT              NOT NULL,
    [AverageWaitTime]    FLOAT            NOT NULL,
    [Strategy]           NVARCHAR (50)    NOT NULL
);
