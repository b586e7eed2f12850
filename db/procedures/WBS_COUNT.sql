-- Called without EXEC as the only statement of its batch (cCustomReports.CustomPropertyAndCountReport.cs:407): "WBS_COUNT N'projectIds','',
-- N'reportOn yyyy-MM-dd', N'areaIds', N'docGeno', N'taskGeno', N'filterDisplay', N'dateToBeUsed', N'criteria',
-- N'originName', N'originType',transmittalStage,0". Tables[0] (renamed "Final") is the count report; the caller
-- shows the columns "Start(Planned)" ... "Final Submission(Actual)" in that order (cCustomReports.CustomPropertyAndCountReport.cs:402).
-- Plain form: one row per project of the list, counting its tasks that are not summary tasks as of the report-on
-- date (today when empty): Start = planned, forecast and actual start on or before it; Final Submission = planned,
-- forecast and actual finish on or before it; First and Second Submission (Actual) = the task's document went out
-- in at least one, or at least two, transmittals released on or before it. No table holds planned or forecast
-- dates of the first and second submission, so those four counts are NULL. Only the project list and the
-- report-on date are applied of the filters.
CREATE PROCEDURE WBS_COUNT @PROJECT_IDS NVARCHAR(MAX), @WBS_IDS NVARCHAR(MAX), @REPORT_ON NVARCHAR(50),
    @AREA_IDS NVARCHAR(MAX), @DOC_GENO NVARCHAR(MAX), @TASK_GENO NVARCHAR(MAX), @FILTER_DISPLAY NVARCHAR(MAX),
    @DATE_TO_BE_USED NVARCHAR(MAX), @CRITERIA NVARCHAR(MAX), @ORIGIN_NAME NVARCHAR(MAX), @ORIGIN_TYPE NVARCHAR(MAX),
    @TRANSMITTAL_STAGE INT = 0, @FLAG INT = 0
AS
BEGIN
    DECLARE @ON DATETIME;
    IF ISNULL(@REPORT_ON, N'') = N''
        SET @ON = GETDATE()
    ELSE
        SET @ON = CONVERT(DATETIME, @REPORT_ON + N' 23:59:59');

    CREATE TABLE #WBS_COUNT (
        ORDER_ID INT, ORDER_NO NVARCHAR(100),
        [Start(Planned)] INT, [Start(Forecast)] INT, [Start(Actual)] INT,
        [First Submission(Planned)] INT, [First Submission(Forecast)] INT, [First Submission(Actual)] INT,
        [Second Submission(Planned)] INT, [Second Submission(Forecast)] INT, [Second Submission(Actual)] INT,
        [Final Submission(Planned)] INT, [Final Submission(Forecast)] INT, [Final Submission(Actual)] INT);

    INSERT INTO #WBS_COUNT (ORDER_ID, ORDER_NO, [Start(Planned)], [Start(Forecast)], [Start(Actual)],
        [First Submission(Actual)], [Second Submission(Actual)],
        [Final Submission(Planned)], [Final Submission(Forecast)], [Final Submission(Actual)])
    SELECT T.ORDER_ID, T.ORDER_NO,
        SUM(CASE WHEN DATEDIFF(MINUTE, T.PLAN_START_DATE, @ON) >= 0 THEN 1 ELSE 0 END),
        SUM(CASE WHEN DATEDIFF(MINUTE, T.FORECAST_START_DATE, @ON) >= 0 THEN 1 ELSE 0 END),
        SUM(CASE WHEN DATEDIFF(MINUTE, T.ACT_START_DATE, @ON) >= 0 THEN 1 ELSE 0 END),
        SUM(CASE WHEN T.SUBMISSIONS >= 1 THEN 1 ELSE 0 END),
        SUM(CASE WHEN T.SUBMISSIONS >= 2 THEN 1 ELSE 0 END),
        SUM(CASE WHEN DATEDIFF(MINUTE, T.PLAN_FINISH_DATE, @ON) >= 0 THEN 1 ELSE 0 END),
        SUM(CASE WHEN DATEDIFF(MINUTE, T.FORECAST_FINISH_DATE, @ON) >= 0 THEN 1 ELSE 0 END),
        SUM(CASE WHEN DATEDIFF(MINUTE, T.ACT_FINISH_DATE, @ON) >= 0 THEN 1 ELSE 0 END)
    FROM (SELECT WH.ORDER_ID, OM.ORDER_NO, WD.PLAN_START_DATE, WD.FORECAST_START_DATE, WD.ACT_START_DATE,
                 WD.PLAN_FINISH_DATE, WD.FORECAST_FINISH_DATE, WD.ACT_FINISH_DATE,
                 (SELECT COUNT(DISTINCT TM.TRANS_ID) FROM DOC_INFO DI INNER JOIN TRANS_DOC_DET TDD ON TDD.IDOC_ID = DI.IDOC_ID
                     INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID = TDD.TRANS_ID
                  WHERE DI.DOC_NO = WD.DOC_NO AND DATEDIFF(MINUTE, TM.RELEASED_ON, @ON) >= 0) AS SUBMISSIONS
          FROM WBS_HEADER WH INNER JOIN WBS_DETAILS WD ON WD.WBS_ID = WH.WBS_ID
              LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = WH.ORDER_ID
          WHERE ',' + @PROJECT_IDS + ',' LIKE '%,' + CONVERT(VARCHAR, WH.ORDER_ID) + ',%'
            AND ISNULL(WD.IS_SUMMARY, 0) = 0) T
    GROUP BY T.ORDER_ID, T.ORDER_NO;

    SELECT * FROM #WBS_COUNT ORDER BY ORDER_ID;
    DROP TABLE #WBS_COUNT;
END
