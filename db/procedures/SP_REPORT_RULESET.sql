-- Called as "EXEC SP_REPORT_RULESET N'<WBS_ID list>';SELECT * FROM (<report query>) AS TEMP LEFT OUTER JOIN ##TEMPRULE
-- ON TEMP.TASK_ID=##TEMPRULE.TASK_ID1" in one batch (cCustomReports.2.cs:196, cCustomReports.3.cs:169). It returns no
-- result set; it fills the global temp table ##TEMPRULE, which the next statement of the batch joins.
-- Plain form: ##TEMPRULE holds TASK_ID1, one row per task of the listed WBSs. The rule-stage columns
-- (RULE_DESCRIPTION + '(PLANNED)' / '(FORECAST)' / '(ACTUAL)', one per label) are named by data and would need dynamic
-- SQL; they are left out, so a template field mapped to a stage label finds no column.
-- The table is created, not dropped first: DROP TABLE IF EXISTS is not yet run by the SQL Server stand-in.
CREATE PROCEDURE SP_REPORT_RULESET @WBS_IDS NVARCHAR(MAX)
AS
BEGIN
    CREATE TABLE ##TEMPRULE (TASK_ID1 INT);

    INSERT INTO ##TEMPRULE (TASK_ID1)
    SELECT WD.TASK_ID
    FROM WBS_DETAILS WD
    WHERE ',' + @WBS_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WD.WBS_ID) + ',%';
END
