-- Called as "EXEC DATE_REPORT N'criteria',ordinaryStage,transmittalStage,releaseStage, N'reportOn', N'areaCodeIds',
-- N'taskGeno', N'docGeno', N'sortOrder', N'projectIds', N'PLANNED|FORECAST', N'planStageName', N'docOrigin',
-- N'originName'" (cCustomReports.DateReport.cs:82). Tables[0]: one row per task. The caller reads TASK_IDW, DOC_NO, GENO_KEY,
-- RULE_ID, TRANS_REF_NO, APP_STATUS_CODE, CLIENT_REF and the stage-date columns "<stage>(PLANNED)", "<stage>(FORECAST)",
-- "<stage>(ACTUAL)" (cCustomReports.DateReport.cs:106-880); it sorts, filters on the report-on date and adds the
-- "(ScheduledPercentage)" columns itself.
-- Plain form: of the filters only the project list is applied (the two callers, cCustomReports.AdditionalReport.cs:380 and
-- cCustomReports.AdditionalReport.Named.cs:402, pass other values in the other places). Summary tasks are left out. RULE_ID is NULL: a
-- row is a task, not one of its rules. TRANS_REF_NO is the document's latest transmittal; APP_STATUS_CODE and
-- CLIENT_REF are the document's.
-- Stage columns: "Start" from the task's planned, forecast and actual start dates; then three DATETIME columns per rule
-- stage of the projects, the rules the callers list (ORDER_RULE of the projects' ORDER_RULE_SET_MSTR that name a stage,
-- ORDER_RULE_DTLS attribute 2), named RULE_DESCRIPTION + '(PLANNED)' / '(FORECAST)' / '(ACTUAL)'. A task's value is
-- from its WBS_TASK_RULES row of that rule (the same SL_NO, a rule of the task's WBS_TASK_RULE_SET, the task's
-- revision): (PLANNED) and (FORECAST) its FORECAST_FINISH_DATE (the rule's only plan date, read as PLAN_DATE through
-- vPlanningTemplate), (ACTUAL) its ACT_FINISH_DATE; NULL when the task has no such row. These columns are named by
-- data, so they are made by dynamic SQL: a column list and a MAX(CASE ...) per label, grouped by task. A rule named
-- "Start" keeps the fixed columns above. Left out: the callers' "OVERDUE_<stage>" columns, and the "_1", "_2"
-- suffixes they give a description that repeats in their list (here one set of columns per description).
CREATE PROCEDURE DATE_REPORT @CRITERIA NVARCHAR(MAX), @ORDINARY_STAGE INT, @TRANSMITTAL_STAGE INT, @RELEASE_STAGE INT,
    @REPORT_ON NVARCHAR(50), @AREA_CODE_IDS NVARCHAR(MAX), @TASK_GENO NVARCHAR(MAX), @DOC_GENO NVARCHAR(MAX),
    @SORT_ORDER NVARCHAR(MAX), @PROJECT_IDS NVARCHAR(MAX), @PLAN_FORECAST NVARCHAR(20) = N'PLANNED',
    @PLAN_STAGE_NAME NVARCHAR(MAX) = N'', @DOC_ORIGIN NVARCHAR(MAX) = N'', @ORIGIN_NAME NVARCHAR(MAX) = N''
AS
BEGIN
    DECLARE @COLUMNS NVARCHAR(MAX), @VALUES NVARCHAR(MAX), @NAMES NVARCHAR(MAX), @SQL NVARCHAR(MAX);

    CREATE TABLE #DATE_REPORT (
        TASK_IDW INT, TASK_CODE NVARCHAR(100), TASK_NAME NVARCHAR(255), DOC_NO NVARCHAR(100), GENO_KEY INT, RULE_ID INT,
        TRANS_REF_NO NVARCHAR(100), APP_STATUS_CODE NVARCHAR(100), CLIENT_REF NVARCHAR(100),
        [Start(PLANNED)] DATETIME, [Start(FORECAST)] DATETIME, [Start(ACTUAL)] DATETIME);

    INSERT INTO #DATE_REPORT (TASK_IDW, TASK_CODE, TASK_NAME, DOC_NO, GENO_KEY, RULE_ID, TRANS_REF_NO, APP_STATUS_CODE,
        CLIENT_REF, [Start(PLANNED)], [Start(FORECAST)], [Start(ACTUAL)])
    SELECT WD.TASK_ID, WD.TASK_CODE, WD.TASK_NAME, WD.DOC_NO, WD.GENO_KEY, NULL,
        (SELECT TOP 1 TM.TRANS_REF_NO FROM DOC_INFO DI INNER JOIN TRANS_DOC_DET TDD ON TDD.IDOC_ID = DI.IDOC_ID
            INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID = TDD.TRANS_ID WHERE DI.DOC_NO = WD.DOC_NO ORDER BY TM.TRANS_ID DESC),
        (SELECT TOP 1 DI.APP_STAT_CODE FROM DOC_INFO DI WHERE DI.DOC_NO = WD.DOC_NO),
        ISNULL((SELECT TOP 1 DI.CLIENT_REF FROM DOC_INFO DI WHERE DI.DOC_NO = WD.DOC_NO), WD.CLIENT_REF),
        WD.PLAN_START_DATE, WD.FORECAST_START_DATE, WD.ACT_START_DATE
    FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WD.WBS_ID = WH.WBS_ID
    WHERE ',' + @PROJECT_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WH.ORDER_ID) + ',%'
      AND ISNULL(WD.IS_SUMMARY, 0) = 0;

    CREATE TABLE #RULE_LABELS (RULE_DESCRIPTION NVARCHAR(255));
    INSERT INTO #RULE_LABELS (RULE_DESCRIPTION)
    SELECT DISTINCT ORU.RULE_DESCRIPTION
    FROM ORDER_RULE_SET_MSTR ORSM INNER JOIN ORDER_RULE ORU ON ORU.RULE_SET_ID = ORSM.RULE_SET_ID
        INNER JOIN ORDER_RULE_DTLS ORD ON ORD.RULE_ID = ORU.RULE_ID AND ORD.ATTRIBUTE_ID = 2
    WHERE ',' + @PROJECT_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, ORSM.ORDER_ID) + ',%'
      AND ORU.RULE_DESCRIPTION <> N'Start';

    CREATE TABLE #RULE_DATES (TASK_ID INT, RULE_DESCRIPTION NVARCHAR(255), PLANNED DATETIME, FORECAST DATETIME, ACTUAL DATETIME);
    INSERT INTO #RULE_DATES (TASK_ID, RULE_DESCRIPTION, PLANNED, FORECAST, ACTUAL)
    SELECT WD.TASK_ID, ORU.RULE_DESCRIPTION, WTR.FORECAST_FINISH_DATE, WTR.FORECAST_FINISH_DATE, WTR.ACT_FINISH_DATE
    FROM #DATE_REPORT R INNER JOIN WBS_DETAILS WD ON WD.TASK_ID = R.TASK_IDW
        INNER JOIN WBS_TASK_RULE_SET WTRS ON WTRS.TASK_ID = WD.TASK_ID
        INNER JOIN ORDER_RULE ORU ON ORU.RULE_SET_ID = WTRS.RULE_SET_ID
        INNER JOIN WBS_TASK_RULES WTR ON WTR.TASK_ID = WD.TASK_ID AND WTR.SL_NO = ORU.SL_NO
            AND ISNULL(WTR.TASK_REV_NO, 0) = ISNULL(WD.TASK_REVNO, 0)
    WHERE ORU.RULE_DESCRIPTION IN (SELECT RULE_DESCRIPTION FROM #RULE_LABELS);

    -- ", [<rule>(PLANNED)] DATETIME, ...", ", MAX(CASE WHEN D.RULE_DESCRIPTION = N'<rule>' THEN D.PLANNED END), ..."
    -- and ", S.[<rule>(PLANNED)], ...", each in the order of the rule descriptions
    SET @COLUMNS = ISNULL((SELECT ', [' + L.RULE_DESCRIPTION + '(PLANNED)] DATETIME, [' + L.RULE_DESCRIPTION + '(FORECAST)] DATETIME, ['
                                 + L.RULE_DESCRIPTION + '(ACTUAL)] DATETIME'
                           FROM #RULE_LABELS L ORDER BY L.RULE_DESCRIPTION FOR XML PATH('')), N'');
    SET @VALUES = ISNULL((SELECT ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.PLANNED END)'
                                + ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.FORECAST END)'
                                + ', MAX(CASE WHEN D.RULE_DESCRIPTION = N''' + REPLACE(L.RULE_DESCRIPTION, '''', '''''') + ''' THEN D.ACTUAL END)'
                          FROM #RULE_LABELS L ORDER BY L.RULE_DESCRIPTION FOR XML PATH('')), N'');
    SET @NAMES = ISNULL((SELECT ', S.[' + L.RULE_DESCRIPTION + '(PLANNED)], S.[' + L.RULE_DESCRIPTION + '(FORECAST)], S.['
                               + L.RULE_DESCRIPTION + '(ACTUAL)]'
                         FROM #RULE_LABELS L ORDER BY L.RULE_DESCRIPTION FOR XML PATH('')), N'');

    SET @SQL = N'CREATE TABLE #DATE_STAGES (TASK_ID INT' + @COLUMNS + N');'
             + N' INSERT INTO #DATE_STAGES SELECT D.TASK_ID' + @VALUES + N' FROM #RULE_DATES D GROUP BY D.TASK_ID;'
             + N' SELECT R.*' + @NAMES + N' FROM #DATE_REPORT R LEFT OUTER JOIN #DATE_STAGES S ON S.TASK_ID = R.TASK_IDW'
             + N' ORDER BY R.TASK_IDW; DROP TABLE #DATE_STAGES;';
    EXEC sp_executesql @SQL;

    DROP TABLE #RULE_DATES;
    DROP TABLE #RULE_LABELS;
    DROP TABLE #DATE_REPORT;
END
