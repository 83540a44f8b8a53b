// Modal form of CustomerController.Create.
$(function () {
    LAM.modalForm('#customer-create-modal', {
        load: '/AdminPanel/Customer/Create',
        submit: '/AdminPanel/Customer/Create',
        table: CUSTOMER_TABLE
    });
});
