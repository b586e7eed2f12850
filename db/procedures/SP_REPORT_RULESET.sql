-- Called as "EXEC SP_REPORT_RULESET N'<WBS_ID list>';SELECT * FROM (<report query>) AS TEMP LEFT OUTER JOIN ##TEMPRULE
-- ON TEMP.TASK_ID=##TEMPRULE.TASK_ID1" in one batch (cCustomReports.TaskBasedReport.cs:196, cCustomReports.TaskBasedReport.Named.cs:169). It returns no
-- result set; it fills the global temp table ##TEMPRULE, which the next statement of the batch joins.
-- ##TEMPRULE holds one row per task of the listed WBSs: TASK_ID1, and one DATETIME column per rule-stage label,
-- RULE_DESCRIPTION + '(PLANNED)' / '(FORECAST)' / '(ACTUAL)', the labels the callers read from the same tables
-- (WBS_HEADER, WBS_DETAILS, WBS_TASK_RULES of the task's revision, WBS_TASK_RULE_SET, ORDER_RULE_SET_MSTR of the
-- project), so that a template field mapped to a label finds its column. A column holds the task's date of that rule:
-- (PLANNED) and (FORECAST) its FORECAST_FINISH_DATE (the rule's plan date, read as PLAN_DATE through
-- vPlanningTemplate; WBS_TASK_RULES has no other), (ACTUAL) its ACT_FINISH_DATE; NULL for a task without that rule.
-- The columns are named by data, so the table is made by dynamic SQL: a column list and a MAX(CASE ...) per label,
-- grouped by task. A label longer than 128 characters makes SQL Server fail with "Maximum length is 128.", which
-- cCustomReports.TaskBasedReport.Named.cs turns into message M_9546.
CREATE PROCEDURE SP_REPORT_RULESET @WBS_IDS NVARCHAR(MAX)
AS
BEGIN
    DECLARE @COLUMNS NVARCHAR(MAX), @VALUES NVARCHAR(MAX), @SQL NVARCHAR(MAX);

    DROP TABLE IF EXISTS ##TEMPRULE;

    CREATE TABLE #RULE_TASKS (TASK_ID INT);
    INSERT INTO #RULE_TASKS (TASK_ID)
    SELECT WD.TASK_ID
    FROM WBS_DETAILS WD
    WHERE ',' + @WBS_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WD.WBS_ID) + ',%';

    CREATE TABLE #RULE_DATES (TASK_ID INT, RULE_DESCRIPTION NVARCHAR(255), PLANNED DATETIME, FORECAST DATETIME, ACTUAL DATETIME);
    INSERT INTO #RULE_DATES (TASK_ID, RULE_DESCRIPTION, PLANNED, FORECAST, ACTUAL)
    SELECT WD.TASK_ID, WTR.RULE_DESCRIPTION, WTR.FORECAST_FINISH_DATE, WTR.FORECAST_FINISH_DATE, WTR.ACT_FINISH_DATE
    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WH.WBS_ID = WD.WBS_ID
        INNER JOIN WBS_TASK_RULES WTR ON WD.TASK_ID = WTR.TASK_ID AND WD.TASK_REVNO = WTR.TASK_REV_NO
        INNER JOIN WBS_TASK_RULE_SET WTRD ON WTRD.TASK_ID = WTR.TASK_ID
        INNER JOIN ORDER_RULE_SET_MSTR ORS ON WH.ORDER_ID = ORS.ORDER_ID AND WTRD.RULE_SET_ID = ORS.RULE_SET_ID
    WHERE ',' + @WBS_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WH.WBS_ID) + ',%'
      AND WTR.RULE_DESCRIPTION IS NOT NULL;

    -- ", [<rule>(PLANNED)] DATETIME, [<rule>(FORECAST)] DATETIME, [<rule>(ACTUAL)] DATETIME" per rule description
    SET @COLUMNS = ISNULL((SELECT ', [' + L.RULE_DESCRIPTION + '(PLANNED)] DATETIME, [' + L.RULE_DESCRIPTION + '(FORECAST)] DATETIME, ['
                                 + L.RULE_DESCRIPTION + '(ACTUAL)] DATETIME'
                           FROM (SELECT DISTINCT RULE_DESCRIPTION FROM #RULE_DATES) L ORDER BY L.RULE_DESCRIPTION FOR XML PATH('')), N'');
    -- ", MAX(CASE WHEN D.RULE_DESCRIPTION = N'<rule>' THEN D.PLANNED END), ..." in the same order
    SET @VALUES = ISNULL((SELECT ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.PLANNED END)'
                                 + ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.FORECAST END)'
                                 + ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.ACTUAL END)'
                          FROM (SELECT DISTINCT RULE_DESCRIPTION FROM #RULE_DATES) L ORDER BY L.RULE_DESCRIPTION FOR XML PATH('')), N'');

    SET @SQL = N'CREATE TABLE ##TEMPRULE (TASK_ID1 INT' + @COLUMNS + N');'
             + N' INSERT INTO ##TEMPRULE SELECT T.TASK_ID' + @VALUES
             + N' FROM #RULE_TASKS T LEFT OUTER JOIN #RULE_DATES D ON D.TASK_ID = T.TASK_ID GROUP BY T.TASK_ID;';
    EXEC sp_executesql @SQL;

    DROP TABLE #RULE_DATES;
    DROP TABLE #RULE_TASKS;
END
