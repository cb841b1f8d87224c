CREATE TABLE [AsiTra2] (
  [AT2Id] int NOT NULL PRIMARY KEY,
  [AT2AsiId] int NULL,
  [AT2AsiLin] smallint NULL,
  [AT2CCId] nvarchar(12) NULL,
  [AT2FunId] int NULL,
  [AT2Importe] decimal(12,2) NULL,
  [AT2FechaRe] date NULL,
  [AT2DescRef] nvarchar(30) NULL,
  [AT2ImpMe] decimal(12,2) NULL
);
