-- A few rows for the example, on a database made from SelveDex.DataBase/Data/QuranScript.sql.
INSERT INTO Sura VALUES (1, 'The Opening', 'The opening chapter', 'Makkah', 1), (2, 'The Cow', 'The second chapter', 'Madinah', 40);
INSERT INTO [Language] VALUES (1, 'English', 'English', 'LTR', 'Arial');
INSERT INTO SuraDetail VALUES (1, 1, 'Al-Fatiha (The Opening)'), (2, 1, 'Al-Baqarah (The Cow)');
INSERT INTO Verse VALUES (1, 1, 1, 1, 1, 1), (2, 1, 2, 1, 1, 1), (3, 1, 3, 1, 1, 1), (4, 1, 4, 1, 1, 1), (8, 2, 1, 2, 1, 1), (9, 2, 2, 2, 1, 1);
INSERT INTO [Resource] VALUES (1, 1, 1, 'English translation', 0, 1, 1, 1, 0, 0);
INSERT INTO VerseResources VALUES (1, 1, 1, 'In the name of God, the Gracious, the Merciful.'), (2, 2, 1, 'Praise be to God, Lord of the worlds.'),
  (3, 3, 1, 'The Gracious, the Merciful.'), (4, 4, 1, 'Master of the Day of Judgment.'), (5, 8, 1, 'Alif, Lam, Mim.'),
  (6, 9, 1, 'This is the Book in which there is no doubt, a guidance for the righteous.');
